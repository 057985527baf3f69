// Stand-in for Unity's UI (UnityEngine.UI): a text and a button, drawn by nothing; the example
// prints them and passes a typed tap on to the button's click.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        /// <summary>What a click calls, wired as the scene would.</summary>
        public Action onClick;
    }
}
