/*
 * Maps ControllerInput actions to game actions. Awake binds each action to a handler and enables
 * both action maps, and Update pans the camera from the last stick value. A cursor tile,
 * currentLocation, is set to (7, 5) when the game starts. It moves one tile per direction press
 * outside the main menu, and TriggerAction and ZoomToTile act on it.
 */
using UnityEngine;

public class ControllerControls : MonoBehaviour
{

    private ControllerInput controls;

    /// <summary>
    /// Scales stick input before CameraMovement multiplies it by its move speed and zoom: full tilt
    /// at size 5 gives 0.008 * 3 * 5 = 0.12 units per frame.
    /// </summary>
    private float cameraMoveSpeed = 0.008f;

    /// <summary>
    /// The tile under the controller cursor, in grid coordinates.
    /// </summary>
    private Vector2 currentLocation = Vector2.zero;
    private Vector2 cameraMovement = Vector2.zero;

    private void Awake()
    {
        controls = new ControllerInput();

        controls.Input.StartGame.performed += action => StartGame();

        controls.Input.TriggerAction.performed += action => TriggerAction();

        controls.Input.EndTurn.performed += action => EndTurn();

        controls.Input.MoveUp.performed += action => MoveUp();
        controls.Input.MoveDown.performed += action => MoveDown();
        controls.Input.MoveLeft.performed += action => MoveLeft();
        controls.Input.MoveRight.performed += action => MoveRight();

        // Holding the stick stores its value; releasing it resets the value to zero, so Update
        // stops panning.
        controls.Input.CameraMove.performed += action => { cameraMovement = action.ReadValue<Vector2>(); };
        controls.Input.CameraMove.canceled += action => { cameraMovement = Vector2.zero; };
        controls.Input.ZoomToTile.performed += action => ZoomToTile();

        controls.Camera.Zoom.performed += action => CheckZoom(action.ReadValue<float>());
        controls.Camera.ZoomIn.performed += action => CameraMovement.ZoomIn();
        controls.Camera.ZoomOut.performed += action => CameraMovement.ZoomOut();
        controls.Camera.Drag.performed += action => CameraMovement.Clicked();
        controls.Camera.Drag.canceled += action => CameraMovement.StoppedClicking();


        controls.Input.Enable();
        controls.Camera.Enable();
    }

    private void Update()
    {
        MoveCamera();
    }

    private void TriggerAction()
    {        
        GridManager.GetTileAt(currentLocation).TriggerTile();
    }

    private void EndTurn()
    {
        // Ends the selected unit's turn only when a unit is selected and the waiting state is not
        // NotWaiting.
        if (CombatManager.selectedUnit != null && GameManager.waitingState != WaitingState.NotWaiting)
        {
            CombatManager.selectedUnit.unitMono.CombatTurnOver();
        }        
    }

    private void MoveUp()
    {
        if (GameManager.gameState != GameState.MainMenu)
        {
            Vector2 newLocation = new Vector2(currentLocation.x, currentLocation.y + 1);
            MoveLocation(newLocation);
        }
    }

    private void MoveDown()
    {
        if (GameManager.gameState != GameState.MainMenu)
        {
            Vector2 newLocation = new Vector2(currentLocation.x, currentLocation.y - 1);
            MoveLocation(newLocation);
        }
    }

    private void MoveLeft()
    {
        if (GameManager.gameState != GameState.MainMenu)
        {
            Vector2 newLocation = new Vector2(currentLocation.x - 1, currentLocation.y);
            MoveLocation(newLocation);
        }
    }

    private void MoveRight()
    {
        if (GameManager.gameState != GameState.MainMenu)
        {
            Vector2 newLocation = new Vector2(currentLocation.x + 1, currentLocation.y);
            MoveLocation(newLocation);
        }
    }

    private void MoveLocation(Vector2 newLocation)
    {
        // Moves off the map are ignored; otherwise the highlight passes from the old tile to the
        // new one.
        if (GridManager.GetTileAt(newLocation) != null)
        {
            GridManager.GetTileAt(currentLocation).UnHighlightTile();
            GridManager.GetTileAt(newLocation).HighlightTile();

            currentLocation = newLocation;
        }
    }

    private void StartGame()
    {
        if (GameManager.gameState == GameState.MainMenu)
        {
            MainMenu.HideMainMenu();
            DebugStuff.StartGame();
            // Places the cursor on a fixed start tile and highlights it.
            currentLocation = new Vector2(7, 5);
            GridManager.GetTileAt(currentLocation).HighlightTile();
        }
    }

    private void CheckZoom(float amount)
    {
        // Only the sign matters: positive zooms in, negative zooms out and zero does nothing.
        if (amount > 0)
        {
            CameraMovement.ZoomIn();
        }
        else if (amount < 0)
        {
            CameraMovement.ZoomOut();
        }
    }

    private void MoveCamera()
    {
        // Runs every frame while the stick is off centre, so the pan amount is per frame, not per
        // second.
        if (cameraMovement != Vector2.zero)
        {
            CameraMovement.MoveCameraByVector(new Vector2(cameraMovement.x * cameraMoveSpeed, cameraMovement.y * cameraMoveSpeed));
        }
    }

    private void ZoomToTile()
    {
        // Keeps z at -10, so the sprites stay in front of the camera.
        Camera.main.transform.position = new Vector3(currentLocation.x, currentLocation.y, -10);
    }

}
