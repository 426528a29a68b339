// Stand-in for Unity's Input System: actions that the player and the tests set off by name, and
// the mouse's position.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        private static readonly Dictionary<string, InputAction> enabledActions = new Dictionary<string, InputAction>();

        public readonly string name;

        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public InputAction(string name)
        {
            this.name = name;
        }

        public void Enable()
        {
            // Registers the action under its name for Perform and Cancel, so a later action with
            // the same name takes its place; Unity keeps no such table.
            enabledActions[name] = this;
        }

        /// <summary>
        /// Sets off the enabled action with this name, as a pressed button or a moved stick would.
        /// </summary>
        public static void Perform(string name, object value = null)
        {
            enabledActions[name].performed?.Invoke(new CallbackContext(value));
        }

        public static void Cancel(string name)
        {
            enabledActions[name].canceled?.Invoke(new CallbackContext(null));
        }

        public readonly struct CallbackContext
        {
            private readonly object value;

            public CallbackContext(object value)
            {
                this.value = value;
            }

            public T ReadValue<T>()
            {
                return (T)value;
            }
        }
    }

    public class InputActionMap
    {
        private readonly List<InputAction> actions = new List<InputAction>();

        public InputAction AddAction(string name)
        {
            InputAction action = new InputAction(name);
            actions.Add(action);
            return action;
        }

        public void Enable()
        {
            actions.ForEach(action => action.Enable());
        }
    }

    public class Mouse
    {
        /// <summary>
        /// Always returns a mouse, where Unity gives null when none is connected.
        /// </summary>
        public static Mouse current { get; } = new Mouse();

        public Vector2Control position { get; } = new Vector2Control();
    }

    public class Vector2Control
    {
        public Vector2 value;

        public Vector2 ReadValue()
        {
            return value;
        }
    }
}
