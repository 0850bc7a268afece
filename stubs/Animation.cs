// Stand-in for Unity's Animator. It keeps its parameters. Given the controller that Unity would
// load (its states, the bool that leads to each, and the animation event that a trigger plays
// after a clip of some length), it calls the current state's behaviours and the events, by name,
// on its object. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class RuntimeAnimatorController : Object
    {
        public (string name, string when, StateMachineBehaviour[] behaviours)[] states;
        public (string trigger, float length, string method)[] events;
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly HashSet<string> triggers = new HashSet<string>();
        int state = -1;
        string playing;
        float left;

        public Dictionary<string, bool> bools { get; } = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public void SetTrigger(string name) => triggers.Add(name);

        public void ResetTrigger(string name) => triggers.Remove(name);

        // Once a frame: a clip under way plays on and fires its event at its end, back to the
        // state it left; else a state whose bool is set is entered, or a trigger starts its clip.
        internal void Tick(float dt)
        {
            var c = runtimeAnimatorController;
            if (c == null) return;
            if (playing != null)
            {
                if ((left -= dt) > 0) return;
                var method = playing;
                playing = null;
                Engine.Send(gameObject, method);
                Enter(state);
                return;
            }
            if (state < 0) Enter(0);
            for (int i = 0; i < c.states.Length; i++)
                if (i != state && c.states[i].when is string when && bools.GetValueOrDefault(when))
                {
                    Exit();
                    Enter(i);
                }
            foreach (var e in c.events)
                if (triggers.Remove(e.trigger))
                {
                    Exit();
                    playing = e.method;
                    left = e.length;
                    return;
                }
            foreach (var b in c.states[state].behaviours) Engine.Run(() => b.OnStateUpdate(this, default, 0));
        }

        void Enter(int i)
        {
            state = i;
            foreach (var b in runtimeAnimatorController.states[i].behaviours) Engine.Run(() => b.OnStateEnter(this, default, 0));
        }

        void Exit()
        {
            foreach (var b in runtimeAnimatorController.states[state].behaviours) Engine.Run(() => b.OnStateExit(this, default, 0));
        }
    }
}
