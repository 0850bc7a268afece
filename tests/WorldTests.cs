/*
 * Checks the skill tree, inventory, coins, shop, dialogue, pause menu, game screens, cursor and
 * tooltip by playing the level through host commands. Most tests check both the game state and the
 * UI text or colours that reflect it. One test uses Player_Skills on its own to count its events.
 * Time scale checks show how each screen stops time: 0 in the shop, 0.1 when paused and 0.001 on
 * the game screens.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Player_Skills.SkillType;

public class WorldTests : Game
{
    [Fact]
    public void SkillTreeSpendsPointsColoursIconsAndWarns()
    {
        Level();
        var skills = Of<Player>().GetPlayer_Skills();
        // Two level-ups show "2" on the skill screen.
        skills.LevelUp();
        skills.LevelUp();
        Play("press U");
        var points = Get<TextMeshProUGUI>("Points");
        Assert.Equal("2", points.text);
        // MeleDmgUp_2 before its prerequisite is refused: the points stay at 2 and the tooltip
        // warns "Cannot obtain !".
        Play("click MeleDmgUp_2");
        Assert.Equal(("2", "Cannot obtain !"), (points.text, Get<TextMeshProUGUI>("TooltipHeader").text));
        // Clicking MeleDmgUp_1 twice spends only one point.
        Play("click MeleDmgUp_1", "click MeleDmgUp_1");
        Assert.Equal("1", points.text);
        // The unlocked icon turns white, the next skill stays gray, and the link between them
        // turns white.
        Assert.Equal(Color.white, Get<Image>("MeleDmgUp_1").color);
        Assert.Equal(Color.gray, Get<Image>("MeleDmgUp_2").color);
        Assert.Equal(Color.white, Get<Image>("Link").color);
        // MeleDmgUp_1 gives 50 attack damage and MeleDmgUp_2 raises it to 55, spending the last
        // point.
        Assert.Equal(50, Of<PlayerCombat>().attackDamage);
        Play("click MeleDmgUp_2");
        Assert.Equal(("0", 55), (points.text, Of<PlayerCombat>().attackDamage));
        // With no points left, RangeUp leaves the range at 1.5 and shows the tooltip again.
        TooltipSystem.Hide();
        Play("click RangeUp");
        Assert.Equal(1.5f, Of<PlayerCombat>().attackRange);
        Assert.NotNull(GameObject.Find("Tooltip"));
    }

    [Fact]
    public void RangeSkillWidensTheSword()
    {
        Level();
        var skills = Of<Player>().GetPlayer_Skills();
        skills.LevelUp();
        // RangeUp bought straight from a level-up point raises the sword's range to 2.
        skills.TryUnlockSkill(RangeUp);
        Assert.Equal(2f, Of<PlayerCombat>().attackRange);
    }

    [Fact]
    public void SkillNeedsItsPrerequisiteAndAPointAndIsAnnouncedOnce()
    {
        // A Player_Skills built outside the scene shows the rules without the UI.
        var skills = new Player_Skills();
        int unlocks = 0, changes = 0;
        skills.OnSkillUnlocked += (s, e) => unlocks++;
        skills.OnSkillPointChanged += (s, e) => changes++;
        // Fireball fails with no points. After three level-ups, MeleDmgUp_2 still fails before
        // MeleDmgUp_1 and keeps all 3 points.
        Assert.False(skills.TryUnlockSkill(Fireball));
        skills.LevelUp();
        skills.LevelUp();
        skills.LevelUp();
        Assert.False(skills.TryUnlockSkill(MeleDmgUp_2));
        Assert.Equal(3, skills.GetSkillPoints());
        Assert.True(skills.TryUnlockSkill(MeleDmgUp_1));
        Assert.True(skills.TryUnlockSkill(MeleDmgUp_2));
        Assert.False(skills.TryUnlockSkill(MeleDmgUp_1));
        // Ends with 1 point and 2 unlock events, and 5 point changes: 3 from level-ups and 2 from
        // spending.
        Assert.Equal((1, 2, 5), (skills.GetSkillPoints(), unlocks, changes));
    }

    [Fact]
    public void PickedPotionsFillSlotsAreUsedAndDropped()
    {
        Level();
        // At x 8.5 the player picks up a Heal Potion and a Mana Potion, which fill the first two
        // slots in that order.
        Place(8.5f);
        Play("wait 0.1", "press I");
        Assert.Equal(new[] { "Heal Potion", "Mana Potion" }, Inventory.instance.items.Select(i => i.name));
        Assert.True(Get<Image>("Icon1").enabled);
        Assert.Equal("Heal Potion", Get<Image>("Icon1").sprite.name);
        Assert.Equal("Mana Potion", Get<Window>("Slot2").header);
        Play("press Escape");
        Place(27);
        // Removing slot 1 at x 27 drops the Heal Potion at x 28, one unit to the player's right.
        Play("press I", "click Remove1", "press Escape", "wait 0.1");
        Assert.Equal(28, GameObject.Find("Heal Potion(Clone)").transform.position.x, 2);
        Assert.Equal(new[] { "Mana Potion" }, Inventory.instance.items.Select(i => i.name));
        Of<Shoting>().currentMana = 50;
        // Two clicks on Slot1 use the Mana Potion, taking mana from 50 to 85, and leave the
        // inventory empty with the icon hidden.
        Play("press I", "click Slot1", "click Slot1");
        Assert.Contains("Using Mana Potion", Output);
        Assert.Equal(85, Of<Shoting>().currentMana);
        Assert.Empty(Inventory.instance.items);
        Assert.False(Get<Image>("Icon1").enabled);
        Play("press Escape");
        // Walking onto the dropped potion at 28 picks it up again, and one click on Slot1 heals
        // from 50 to 85.
        Place(28);
        Play("wait 0.02", "press I");
        Of<PlayerDeath>().currentHealth = 50;
        Play("click Slot1");
        Assert.Contains("Using Heal Potion", Output);
        Assert.Equal(85, Of<PlayerDeath>().currentHealth);
    }

    [Fact]
    public void InventoryHoldsTwentyItems()
    {
        Level();
        var potion = Get<ItemPickup>("Heal Potion").item;
        // Twenty adds succeed and the twenty-first is refused. Walking over the world potion then
        // leaves it in place and the count at 20.
        for (int i = 0; i < 20; i++) Assert.True(Inventory.instance.Add(potion));
        Assert.False(Inventory.instance.Add(potion));
        Place(8.5f);
        Play("wait 0.1");
        Assert.Equal(20, Inventory.instance.items.Count);
        Assert.NotNull(GameObject.Find("Heal Potion"));
    }

    [Fact]
    public void CoinsAreCounted()
    {
        Level();
        // The coin at x 2.6 adds 25 coins, updates the label and removes the coin object.
        Place(2.6f);
        Play("wait 0.2");
        Assert.Equal(25, Inventory.instance.coins);
        Assert.Equal("Coins:25", Get<TextMeshProUGUI>("Coins").text);
        Assert.Contains("Sound: coin", Output);
        Assert.Null(GameObject.Find("Coin"));
    }

    [Fact]
    public void ShopSellsForCoinsAndStopsTime()
    {
        // Collects the 25 coins, then opens the shop at x 12 with E, which stops time.
        Level();
        Place(2.6f);
        Play("wait 0.1");
        Place(12);
        Play("wait 0.1", "press E");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Price $5", Get<TextMeshProUGUI>("Price1").text);
        // ShopItem1 costs 5: coins drop to 20, its counter shows 1, and a Heal Potion appears at x
        // 13.
        Play("click ShopItem1");
        Assert.Equal((20, "1"), (Inventory.instance.coins, Get<TextMeshProUGUI>("Bought1").text));
        Assert.Equal(13, GameObject.Find("Heal Potion(Clone)").transform.position.x);
        // ShopItem3 changes nothing; ShopItem2 takes the remaining 20 coins.
        Play("click ShopItem3");
        Assert.Equal((20, "0"), (Inventory.instance.coins, Get<TextMeshProUGUI>("Bought3").text));
        Play("click ShopItem2");
        Assert.Equal(0, Inventory.instance.coins);
        // Closing removes the shop window and restarts time.
        Play("click CloseShop");
        Assert.Null(GameObject.Find("ShopWindow"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DialogueTypesEachSentenceAndEnds()
    {
        Level();
        Place(17);
        // One frame in, only "We" has been typed; half a second later the whole sentence is shown.
        Play("wait 0.1", "press E");
        Assert.Equal("Hermit", Get<Text>("NpcName").text);
        Assert.Equal("hermit_face", Get<SpriteRenderer>("Portrait").sprite.name);
        Assert.Equal("We", Get<Text>("Sentence").text);
        Play("wait 0.5");
        Assert.Equal("Welcome, traveller.", Get<Text>("Sentence").text);
        // Each E moves to the next sentence, and after the last one E closes the box and ends
        // talking.
        Play("press E", "wait 1");
        Assert.Equal("A golem sleeps in the east.", Get<Text>("Sentence").text);
        Play("press E");
        Assert.Null(GameObject.Find("DialogueBox"));
        Assert.False(DialogueManager.isTalking);
        Play("press E", "hold Space", "press E");
        Assert.Null(GameObject.Find("DialogueBox"));
    }

    [Fact]
    public void PauseMenuPausesResumesAndLeaves()
    {
        Level();
        Place(12);
        // Escape with the shop open closes the shop and opens the pause menu at time scale 0.1.
        Play("wait 0.1", "press E", "press Escape");
        Assert.Null(GameObject.Find("ShopWindow"));
        Assert.NotNull(GameObject.Find("PauseMenu"));
        Assert.Equal((0.1f, true), (Time.timeScale, PauseMenu.isPaused));
        Play("press Escape");
        Assert.Null(GameObject.Find("PauseMenu"));
        Assert.Equal((1f, false), (Time.timeScale, PauseMenu.isPaused));
        // Quit only sets Host.quit, so the flag is cleared before Menu loads MainMenu and restores
        // time scale 1.
        Play("press Escape", "click Quit");
        Assert.True(Host.quit);
        Host.quit = false;
        Play("click Menu", "wait 0.02");
        Assert.Equal(("MainMenu", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
    }

    [Fact]
    public void EscapeClosesTheGameScreensWithoutPausing()
    {
        Level();
        // Escape with the inventory open closes the screens without opening the pause menu.
        Play("press I", "press Escape");
        Assert.Null(GameObject.Find("Screens"));
        Assert.Null(GameObject.Find("PauseMenu"));
        Assert.Equal((1f, false), (Time.timeScale, PauseMenu.isPaused));
    }

    [Fact]
    public void GameScreensOpenOnTheirTabAndClose()
    {
        Level();
        Play("press U");
        Assert.Equal(0.001f, Time.timeScale);
        Assert.NotNull(GameObject.Find("Skills"));
        Assert.Null(GameObject.Find("Items"));
        Play("press I");
        Assert.Equal((false, true), (GameObject.Find("Skills") != null, GameObject.Find("Items") != null));
        Play("press M");
        Assert.Equal((false, true), (GameObject.Find("Items") != null, GameObject.Find("Map") != null));
        // Escape closes the screens and any open tooltip and restores time scale 1.
        Play("press U", "hover Fireball", "press Escape");
        Assert.Null(GameObject.Find("Screens"));
        Assert.Null(GameObject.Find("Tooltip"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CursorShowsOnlyInMenusAndScreens()
    {
        // In play the cursor is the arrow and hidden; it shows when paused, on the screens and in
        // the shop.
        Level();
        Assert.Equal("arrow", Cursor.texture.name);
        Assert.False(Cursor.visible);
        Play("press Escape");
        Assert.True(Cursor.visible);
        Play("press Escape", "press I");
        Assert.True(Cursor.visible);
        Play("press Escape");
        Assert.False(Cursor.visible);
        Place(12);
        Play("wait 0.1", "press E");
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void TooltipShowsAtTheMouseAndWrapsLongText()
    {
        Level();
        Place(8.5f);
        // The mouse is moved before hovering so the tooltip appears at 1440, 270.
        Play("wait 0.1", "press I", "mouse 1440 270", "hover Slot1", "wait 0.02");
        var tooltip = Get<Tooltip>("Tooltip");
        Assert.Equal(("Heal Potion", "Restores 35 health."), (tooltip.headerField.text, tooltip.contentField.text));
        Assert.Equal((1440f, 270f), (tooltip.transform.position.x, tooltip.transform.position.y));
        // The pivot is the mouse position over the 1920 x 1080 screen: 1440 / 1920 = 0.75 and 270
        // / 1080 = 0.25.
        Assert.Equal((0.75f, 0.25f), (tooltip.rectTransform.pivot.x, tooltip.rectTransform.pivot.y));
        // Short text leaves the layout element off. Leaving the slot hides the tooltip, and the
        // empty Slot3 shows none.
        Assert.False(tooltip.layoutElement.enabled);
        Play("leave Slot1");
        Assert.Null(GameObject.Find("Tooltip"));
        Play("hover Slot3");
        Assert.Null(GameObject.Find("TooltipHeader"));
        // MeleDmgUp_2's longer text turns the layout element on so the text wraps.
        Play("press U", "hover MeleDmgUp_2", "wait 0.02");
        Assert.True(tooltip.layoutElement.enabled);
    }
}
