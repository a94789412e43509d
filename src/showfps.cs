/*
 * Measures the frame rate over half-second windows of real time, shows it in a lazily created
 * GUIText coloured by speed, and publishes it in the static FPS and FPSTOOLOW for other code. When
 * enough slow windows come in a row, OnGUI shows a warning icon and a Help button that opens
 * help_gui's frame-rate screen.
 */
using System;
using UnityEngine;
[Serializable]
public class showfps : MonoBehaviour
{
    private GUIText gui;
    public Texture warningIcon;
    private float updateInterval = 0.5f;
    private int lowframeRateDuration;
    /// <summary>
    /// Number of consecutive windows at 10 FPS or less before FPSTOOLOW is raised; at 0.5 s per
    /// window, 5 means about 2.5 seconds of sustained slowness.
    /// </summary>
    private int lowframeRateLimitTrigger = 5;
    private double lastInterval;
    private int frames;
    public static  float FPS;
    public static  bool FPSTOOLOW;
    private bool showWarning;
    
	public virtual void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }
    
    public virtual void OnDisable()
    {
        if (gui)
        {
            UnityEngine.Object.DestroyImmediate(gui.gameObject);
        }
    }
    
    public virtual void Update()
    {
        frames++;
        float now = Time.realtimeSinceStartup;
        // Example: 6 frames counted once 0.5 s has passed gives 6 / 0.5 = 12 FPS, which is above
        // 10 but not above 15, so the text turns light red and the slow-window count resets. Any
        // window above 10 FPS clears FPSTOOLOW.
        if (now > lastInterval + updateInterval)
        {
            if (!gui)
            {
                GameObject go = new GameObject("FPS Display", new Type[]{typeof(GUIText)});
                // HideAndDontSave keeps the object out of the hierarchy and alive across scene
                // loads, so OnDisable destroys it explicitly.
                go.hideFlags = HideFlags.HideAndDontSave;
                go.transform.position = Vector3.zero;
                gui = go.guiText;
                gui.pixelOffset = new Vector2(42, 60);
            }
            FPS = (float)(frames / (now - lastInterval));
            gui.text = FPS.ToString("f2") + "FPS";
            frames = 0;
            lastInterval = now;
            if (FPS > 20)
            {
                gui.material.color = Color.green;
                FPSTOOLOW = false;
                lowframeRateDuration = 0;
            }
            else
            {
                if (FPS > 15)
                {
                    gui.material.color = Color.yellow;
                    FPSTOOLOW = false;
                    lowframeRateDuration = 0;
                }
                else
                {
                    if (FPS > 10)
                    {
                        gui.material.color = new Color(1, 0.4f, 0.4f);
                        FPSTOOLOW = false;
                        lowframeRateDuration = 0;
                    }
                    else
                    {
                        gui.material.color = Color.red;
                        lowframeRateDuration++;
                        if (lowframeRateDuration >= lowframeRateLimitTrigger)
                        {
                            FPSTOOLOW = true;
                        }
                    }
                }
            }
        }
        if (gui)
        {
            gui.enabled = GameManager.displayFPS;
        }
    }
    
    public virtual void OnGUI()
    {
        if (FPSTOOLOW)
        {
            GUI.Button(new Rect(10, Screen.height - 200, 121, 109), warningIcon, GUI.skin.GetStyle(""));
            GUI.skin = help_gui.CurrentGUISkin;
            if (GUI.Button(new Rect(20, Screen.height - 93, 100, 30), languageManager.translate("Help")))
            {
                help_gui.showFrameRateIssue();
            }
        }
    }
    
	public virtual void Main() {}
}
