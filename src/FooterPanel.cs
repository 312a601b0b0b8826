/*
 * Highlights the footer tab of the shop section open in the Menu by coloring its label red and
 * setting its button to Disabled.
 */
using UnityEngine;

public class FooterPanel : BaseShopPanel
{
    public UIButton gunButton, armorButton, missileButton ,carButton;
    public UILabel gunButtonLabel, armorButtonLabel, missileButtonLabel, carButtonLabel;
    
    /// <summary>
    /// All four tabs are reset to white and Normal first, so after a switch only the current panel
    /// stays marked. A selectedPanel that matches none of the four cases leaves every tab in its
    /// reset state.
    /// </summary>
    public void highlightSelectedPanel()
    {
        gunButtonLabel.color = Color.white;
        armorButtonLabel.color = Color.white;
        missileButtonLabel.color = Color.white;
        carButtonLabel.color = Color.white;
        missileButton.state = UIButtonColor.State.Normal;
        carButton.state = UIButtonColor.State.Normal;
        gunButton.state = UIButtonColor.State.Normal;
        armorButton.state = UIButtonColor.State.Normal;
        
        switch (menu.selectedPanel)
        {
            case MenuData.SHOP_PANEL.MISSILE:
                missileButtonLabel.color = Color.red;
                missileButton.state = UIButtonColor.State.Disabled;
                break;
            case MenuData.SHOP_PANEL.CAR:
                carButtonLabel.color = Color.red;
                carButton.state = UIButtonColor.State.Disabled;
                break;
            case MenuData.SHOP_PANEL.GUN:
                gunButtonLabel.color = Color.red;
                gunButton.state = UIButtonColor.State.Disabled;
                break;
            case MenuData.SHOP_PANEL.ARMOR:
    			armorButtonLabel.color = Color.red;
                armorButton.state = UIButtonColor.State.Disabled;
                break;
            default :
                break;
        }
    }
}
