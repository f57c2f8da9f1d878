/*
 * Groups eleven input actions into three sets: attack, bomb and focus keys, gamepad d-pad
 * directions, and WASD keys. Enable and Disable switch them all together, so an owner must call
 * Enable, as Movement and Shoot do in OnEnable, before any action reports a press.
 */
using UnityEngine.InputSystem;

//the class that Unity's Input System generates from the project's input actions, in its plainest form
public class PlayerControls
{
    public class GameplayActions
    {
        public InputAction Attack = new InputAction("Attack", "<Keyboard>/z");
        public InputAction Bomb = new InputAction("Bomb", "<Keyboard>/x");
        public InputAction Focus = new InputAction("Focus", "<Keyboard>/leftShift");
    }
    public class MovingActions
    {
        /// <summary>
        /// These bind only the gamepad; Movement and Shoot read the arrow keys separately through
        /// Input.GetKey.
        /// </summary>
        public InputAction Left = new InputAction("Left", "<Gamepad>/dpad/left");
        public InputAction Right = new InputAction("Right", "<Gamepad>/dpad/right");
        public InputAction Up = new InputAction("Up", "<Gamepad>/dpad/up");
        public InputAction Down = new InputAction("Down", "<Gamepad>/dpad/down");
    }
    public class IshouldntdothisActions
    {
        public InputAction left = new InputAction("left", "<Keyboard>/a");
        public InputAction right = new InputAction("right", "<Keyboard>/d");
        public InputAction up = new InputAction("up", "<Keyboard>/w");
        public InputAction down = new InputAction("down", "<Keyboard>/s");
    }

    public GameplayActions Gameplay = new GameplayActions();
    public MovingActions Moving = new MovingActions();
    public IshouldntdothisActions ishouldntdothis = new IshouldntdothisActions();

    private InputAction[] All()
    {
        // Enable and Disable reach only the actions listed here, so a new action must also be
        // added to this array.
        return new InputAction[] { Gameplay.Attack, Gameplay.Bomb, Gameplay.Focus, Moving.Left, Moving.Right, Moving.Up, Moving.Down,
            ishouldntdothis.left, ishouldntdothis.right, ishouldntdothis.up, ishouldntdothis.down };
    }

    public void Enable()
    {
        foreach (InputAction action in All()) action.Enable();
    }

    public void Disable()
    {
        foreach (InputAction action in All()) action.Disable();
    }
}
