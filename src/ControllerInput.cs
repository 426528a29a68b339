/*
 * Builds two action maps, Input and Camera, as soon as a ControllerInput is created. Each map's
 * constructor registers its actions by name through AddAction and keeps the returned actions in
 * public fields. The maps still have to be enabled before any of their actions can fire.
 */
using UnityEngine.InputSystem;

/// <summary>
/// The class generated from the input actions asset: the Input and Camera action maps.
/// </summary>
public class ControllerInput
{

    public InputActions Input = new InputActions();
    public CameraActions Camera = new CameraActions();


    public class InputActions : InputActionMap
    {
        /// <summary>
        /// Each field holds the action registered under the string of the same name, so anything
        /// that sets off actions by name has to use exactly these strings.
        /// </summary>
        public InputAction StartGame, TriggerAction, EndTurn, MoveUp, MoveDown, MoveLeft, MoveRight, CameraMove, ZoomToTile;

        public InputActions()
        {
            StartGame = AddAction("StartGame");
            TriggerAction = AddAction("TriggerAction");
            EndTurn = AddAction("EndTurn");
            MoveUp = AddAction("MoveUp");
            MoveDown = AddAction("MoveDown");
            MoveLeft = AddAction("MoveLeft");
            MoveRight = AddAction("MoveRight");
            CameraMove = AddAction("CameraMove");
            ZoomToTile = AddAction("ZoomToTile");
        }
    }

    public class CameraActions : InputActionMap
    {
        public InputAction Zoom, ZoomIn, ZoomOut, Drag;

        public CameraActions()
        {
            Zoom = AddAction("Zoom");
            ZoomIn = AddAction("ZoomIn");
            ZoomOut = AddAction("ZoomOut");
            Drag = AddAction("Drag");
        }
    }

}
