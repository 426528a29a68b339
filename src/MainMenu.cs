/*
 * Awake stores the menu object so static HideMainMenu can hide it later.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{

    private static GameObject mainMenu;


    private void Awake()
    {
        mainMenu = gameObject;
    }

    public static void HideMainMenu()
    {
        mainMenu.SetActive(false);
    }

}
