/*
 * Quit confirmation panel. It quits the application or closes itself through the Menu, and each of
 * its three game buttons makes the same native SDK onShowMore call.
 */
using UnityEngine;

public class QuitGamePanel : BaseShopPanel 
{
    public void quit()
    {
        Debug.Log("Quit");
        Application.Quit();
    }

    public void closeQuit()
    {
        menu.closeQuit();
    }

    public void openSubmarineRun()
    {
        AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
        sdk.CallStatic("onShowMore");
    }

    public void openSpaceShooter()
    {
        AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
        sdk.CallStatic("onShowMore");
    }

    public void openCrazyMotor()
    {
        AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
        sdk.CallStatic("onShowMore");
    }

    public void feedBack()
    {
        showFeedBack();
    }
}
