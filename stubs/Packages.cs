// Stand-in for the Unity packages the scripts use: TextMeshPro (TMPro), Cinemachine and the A*
// Pathfinding Project (Pathfinding). Only what the scripts and the host call.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";

        public void SetText(string sourceText) => text = sourceText;
    }

    // With a placeholder its value is -1 until an option is chosen.
    public class TMP_Dropdown : Selectable
    {
        public int value;
    }

    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }

    public class TMP_InputField : Selectable
    {
        public string text = "";
        public int caretPosition;
        public TMP_InputValidator inputValidator;

        // A typed character goes through the validator, which puts what it accepts into the text.
        public void Append(char input) => inputValidator.Validate(ref text, ref caretPosition, input);
    }
}

namespace Cinemachine
{
    public class CinemachineVirtualCameraBase : MonoBehaviour
    {
        public Transform Follow { get; set; }
    }
}

namespace Pathfinding
{
    // Moves its object straight toward target at maxSpeed; target stands in for the package's
    // destination setter.
    public class AIPath : MonoBehaviour
    {
        public float maxSpeed = 5;
        public Transform target;

        public Vector3 desiredVelocity { get; private set; }

        void Update()
        {
            if (!target) return;
            Vector2 to = target.position - transform.position;
            desiredVelocity = to.magnitude > 0.1f ? to * (maxSpeed / to.magnitude) : Vector2.zero;
            transform.position += desiredVelocity * Time.deltaTime;
        }
    }
}
