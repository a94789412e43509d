/*
 * Shows the startup loader, which tracks the streaming of levels 1 and 2 and then starts level 1.
 * OnGUI draws the loader window every frame. When doLoaderWindow first sees level 1 fully
 * streamed, it sets _readyToStart, which makes OnGUI slide in the start sub-window, and it also
 * starts a once-per-second Countdown unless the joystick panel is open. Both the Start button and
 * a finished Countdown set _loadingIgnited before loading level 1, and from then on OnGUI draws
 * nothing. The More infos button stops the countdown, zeroes it and opens the joystick panel.
 */
using System;


using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class intro_GUI : MonoBehaviour
{
	private Rect _LoaderWindowRect;

	private Rect _StartSubWindowRect;

	private Rect _joystickLeftWindowRect;

	/// <summary>
	/// These two values are vertical offsets from the screen centre between which the start
	/// sub-window slides in.
	/// </summary>
	private int _subWindowHeightStart = -50;

	private int _subWindowHeightEnd = -10;

	private bool _showJoystickInfo;

	private bool _readyToStart;

	private bool _loadingIgnited;

	/// <summary>
	/// Countdown lowers this once per second. At 0 it is no longer shown on the Start button.
	/// </summary>
	public int autoStartCountDownSecs = 5;

	public Texture logitechGamePadTexture;

	private Vector2 joystickListScrollPosition;

	public virtual void Awake()
	{
		// Windows builds get 20 physics solver iterations, while other platforms keep the project
		// default.
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
		{
			Physics.solverIterationCount = 20;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = help_gui.CurrentGUISkin;
		// Once loading has begun, nothing more is drawn, so no button can be clicked twice.
		if (_loadingIgnited)
			return;
		_LoaderWindowRect = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 250, 300, 340);
		GUI.Window(0, _LoaderWindowRect, (int windowID) =>
		{
			this.doLoaderWindow();
		}, languageManager.translate("Excavator Simulation"), GUI.skin.GetStyle("window"));
		if (_readyToStart)
		{
			// Lerp clamps its t value to 1, so the window reaches its end position once Time.time
			// passes 0.5 s. On a 600-pixel-high screen, it moves from y 250 to y 290.
			int StartSubWindowRectY = (int)Mathf.Lerp(Screen.height / 2 + _subWindowHeightStart, Screen.height / 2 + _subWindowHeightEnd, 2 * Time.time);
			_StartSubWindowRect = new Rect(Screen.width / 2 - 100, StartSubWindowRectY, 200, 150);
			GUI.Window(1, _StartSubWindowRect, (int windowID) =>
			{
				this.doStartSubWindow();
			}, string.Empty, GUI.skin.GetStyle("window"));
		}
		if (_showJoystickInfo)
		{
			_joystickLeftWindowRect = new Rect(Screen.width / 2 + 125, Screen.height / 2 - 174, 300, 250);
			GUI.Window(2, _joystickLeftWindowRect, (int windowID) =>
			{
				this.doJoystickSubWindow();
			}, string.Empty, GUI.skin.GetStyle("windowBlank"));
		}
		// The loader window is kept above the start and joystick windows that overlap it.
		GUI.BringWindowToFront(0);
	}

	public virtual void doJoystickSubWindow()
	{
		GUILayout.BeginVertical();
		string[] joystickNames = Input.GetJoystickNames();
		int length = joystickNames.Length;
		// With no joystick connected, the panel shows a notice, adds an extra line on the Windows
		// web player, and offers a download button. In a web player the button opens the page
		// through page script, and elsewhere through OpenURL.
		if (length == 0)
		{
			GUILayout.Label(languageManager.translate("__WebPlayerNoJoystick__"));
			if (Application.platform == RuntimePlatform.WindowsWebPlayer)
			{
				GUILayout.Label(languageManager.translate("__WindowsWebPlayerNoJoystick__"));
			}
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(languageManager.translate("Download the standalone version")))
			{
				if (Application.isWebPlayer)
				{
					Application.ExternalEval("window.open('http://www.excavator-sim.example/projects/excavator/download','Excavator Simulation Downloads')");
				}
				else
				{
					Application.OpenURL("http://www.excavator-sim.example/projects/excavator/download/");
				}
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		}
		else
		{
			GUILayout.Label(string.Format(languageManager.translate("You currently have {0} joystick(s) plugged"), length));
			joystickListScrollPosition = GUILayout.BeginScrollView(joystickListScrollPosition);
			for (int i = 0; i < length; i++)
			{
				GUILayout.BeginVertical(GUI.skin.GetStyle("Box"));
				// A name ending in the supported gamepad model gets a centred green ready label.
				// The content colour is restored afterwards so that later entries are not tinted.
				if (joystickNames[i].EndsWith("Logitech Dual Action"))
				{
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label(joystickNames[i]);
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					Color oldColor = GUI.contentColor;
					GUI.contentColor = Color.green;
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label(languageManager.translate("!!Ready to Use!!"));
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUI.contentColor = oldColor;
				}
				else
				{
					GUILayout.Label(joystickNames[i]);
				}
				GUILayout.EndVertical();
			}
			GUILayout.EndScrollView();
		}
		GUILayout.EndVertical();
	}

	public virtual void doStartSubWindow()
	{
		GUILayout.BeginVertical();
		GUILayout.Space(50);
		string startButtonText;
		float minAlpha = 0.6f;
		float maxAlpha = 1;
		float duration = 1f;
		float val01 = Mathf.PingPong(Time.time, duration);
		// PingPong over 1 s makes the button's alpha pulse between 0.6 and 1.
		float alpha = minAlpha + (maxAlpha - minAlpha) * val01;
		Color colorCache = GUI.color;
		colorCache.a = alpha;
		GUI.color = colorCache;
		startButtonText = languageManager.translate("Start");
		if (autoStartCountDownSecs != 0)
		{
			// With 5 seconds left, the label reads "Start  [5]".
			startButtonText = startButtonText + ("  [" + autoStartCountDownSecs + "]");
		}
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button(startButtonText, GUI.skin.GetStyle("button_green"), GUILayout.Width(130)))
		{
			_loadingIgnited = true;
			Application.LoadLevel(1);
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		// Alpha is reset to 1 so that GUI drawn later in the frame is not faded.
		colorCache = GUI.color;
		colorCache.a = 1;
		GUI.color = colorCache;
		GUILayout.EndVertical();
	}

	public virtual void Countdown()
	{
		// When the count reaches 0, the repeating invoke is cancelled. In the editor it only stops
		// and does not load level 1.
		if ((this.autoStartCountDownSecs = checked(this.autoStartCountDownSecs - 1)) == 0)
		{
			this.CancelInvoke("Countdown");
			if (!Application.isEditor)
			{
				this._loadingIgnited = true;
				Application.LoadLevel(1);
			}
		}
	}

	public virtual void doLoaderWindow()
	{
		GUILayout.BeginVertical();
		GUILayout.Label(languageManager.translate("Loading Content"));
		GUILayout.Space(8);
		// A stream progress of 1 means the level is fully available.
		if (Application.GetStreamProgressForLevel(1) == 1)
		{
			// This guard makes the countdown start only on the first frame that level 1 is
			// complete, not on every repaint.
			if (!_readyToStart)
			{
				_readyToStart = true;
				if (!_showJoystickInfo)
				{
					this.InvokeRepeating("Countdown", 1f, 1f);
				}
			}
			GUILayout.Label(string.Format(languageManager.translate("{0} ready!"), languageManager.translate("training_area")));
		}
		else
			GUILayout.Label(string.Format(languageManager.translate("Loading {0}"), languageManager.translate("training_area")));
		this.progressBar(Application.GetStreamProgressForLevel(1));
		if (Application.GetStreamProgressForLevel(2) == 1)
			GUILayout.Label(string.Format(languageManager.translate("{0} ready!"), languageManager.translate("terrain")));
		else
			GUILayout.Label(string.Format(languageManager.translate("Loading {0}"), languageManager.translate("terrain")));
		this.progressBar(Application.GetStreamProgressForLevel(2));
		GUILayout.Space(16);
		GUILayout.BeginVertical(GUI.skin.GetStyle("Box"));
		GUILayout.BeginHorizontal();
		GUILayout.Label(this.logitechGamePadTexture);
		GUILayout.BeginVertical();
		GUILayout.Label(languageManager.translate("This simulation is pre configured to work with a 'logitech gamepad'."));
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button(languageManager.translate("More infos")))
		{
			// The countdown is cancelled so the user can read the joystick panel without level 1
			// loading automatically.
			this.CancelInvoke("Countdown");
			autoStartCountDownSecs = 0;
			_showJoystickInfo = true;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndVertical();
	}

	public virtual void progressBar(float val)
	{
		// The empty slider box sets the layout slot, and its rect becomes the full-width track for
		// the fill.
		GUILayout.Box(string.Empty, GUI.skin.GetStyle("horizontalslider"));
		Rect barRect = GUILayoutUtility.GetLastRect();
		// The fill width grows with progress but is never less than 7 pixels. On a 280-pixel
		// track, 0.5 gives 140 and 0 gives 7.
		barRect.width = Mathf.Clamp(val * barRect.width, 7, barRect.width);
		float minAlpha = 0.5f;
		float duration = 0.5f;
		// PingPong(2·time, 0.5) makes the fill's alpha pulse between 0.5 and 1 about twice as fast
		// as the Start button.
		float val01 = Mathf.PingPong(2 * Time.time, duration);
		float alpha = minAlpha + val01;
		Color colorCache = GUI.color;
		colorCache.a = alpha;
		GUI.color = colorCache;
		GUI.Box(barRect, string.Empty, GUI.skin.GetStyle("progressBar"));
		colorCache = GUI.color;
		colorCache.a = 1;
		GUI.color = colorCache;
	}

	public virtual void Main()
	{
	}
}
