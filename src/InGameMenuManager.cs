/*
 * Drives the in-game menu: the activate-menu key toggles the buttons and freezes player movement,
 * up and down move a highlight, and validate saves or loads. Menu state is static, and the static
 * inGameMenu reference lets hideMenu show or hide the whole menu from anywhere.
 */
using System.Collections.Generic;
using UnityEngine;

public class InGameMenuManager: MonoBehaviour
{
    public List<GameObject> selectedOverlays;
    public List<GameObject> menuButtons;
    public GameObject xForMenuText;
    private int currentPosition;
    
    private static bool isMenuActive;
    private static bool isMenuHidden = false;
    public static GameObject inGameMenu;

    void Awake()
    {
        // Set in Awake so the reference exists before any Start runs.
        inGameMenu = this.gameObject;
    }

    // Start is called before the first frame update
    void Start()
    {
        isMenuActive = false;
        this.selectedOverlays[currentPosition].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // A hidden menu ignores all input, including the toggle key.
        if(isMenuHidden) return;
        CheckMenuActivation();
        if(isMenuActive) HandleMenu();
    }

    public static void hideMenu(bool hideMenu) {
        if(InGameMenuManager.inGameMenu != null) {
            isMenuHidden = hideMenu;
            InGameMenuManager.inGameMenu.SetActive(!hideMenu);
        }
    }

    private void CheckMenuActivation() {
        if(Input.GetKeyDown(Controls.activateMenu)) ChangeMenuState();
    }
    private void ChangeMenuState() {
        isMenuActive = !isMenuActive;
        foreach (GameObject menuButton in menuButtons)
        {
            menuButton.SetActive(isMenuActive);
        }
        this.xForMenuText.SetActive(!isMenuActive);
        Movements.canMove = !isMenuActive;
    }

    private void HandleMenu() {
        CheckSelectionChanges();
        CheckSelectionValidation();
    }
    
    private void CheckSelectionChanges() {
        // The old highlight is cleared and the current one re-enabled after the move, so exactly
        // one overlay stays lit.
        this.selectedOverlays[currentPosition].SetActive(false);
        if(Input.GetKeyDown(Controls.down)) this.currentPosition++;
        if(Input.GetKeyDown(Controls.up)) this.currentPosition--;
        // Wraps at both ends: with 3 overlays, -1 becomes (-1+3)%3 = 2 and 3 becomes 6%3 = 0.
        this.currentPosition = (this.currentPosition + this.selectedOverlays.Count)%this.selectedOverlays.Count;
        this.selectedOverlays[currentPosition].SetActive(true);
    }

    private void CheckSelectionValidation() {
        if(!Input.GetKeyDown(Controls.validate)) return;
        // Slot 0 saves and slot 1 loads; any other slot does nothing here.
        if(this.currentPosition == 0) SaveManager.Save();
        if(this.currentPosition == 1) SaveManager.Load();
    }
}
