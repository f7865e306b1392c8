/*
 * Starts a scene fade by creating a "Fader" object and handing it the target scene, color and damp
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoScript : MonoBehaviour
{
    public string scene;
    public Color loadToColor = Color.white;

    void OnGUI()
    {
        // Draws an IMGUI button, 100 by 30 pixels, at the top-left corner.
        if (GUI.Button(new Rect(0, 0, 100, 30), "Start"))
        {
            Initiate.Fade(scene,loadToColor,0.5f);
        }
    }
}


public static class Initiate
{
    public static void Fade(string scene, Color col, float damp)
    {
        GameObject init = new GameObject();
        init.name = "Fader";
        init.AddComponent<Fader>();
        Fader fad = init.GetComponent<Fader>();
        fad.fadeDamp = damp;
        fad.fadeScene = scene;
        fad.fadeColor = col;
        // Set last, after every field is filled.
        fad.start = true;
    }
}
