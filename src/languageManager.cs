/*
 * Keeps one string table per language (English, French, Russian), picks the active language at
 * start and lets other code translate UI text through static members. Awake builds the three
 * Hashtables, registers them in langList under ids 0, 1 and 2 with matching flag textures in
 * flagList, then sets currentID from the saved "language" preference or, on first run, from the
 * system language. toggle cycles the id and saves it, and is reached both from the "1" key in
 * Update and from the flag button in OnGUI. translate looks a string up in the table for currentID
 * and falls back to returning the input unchanged, so untranslated text still shows in its source
 * wording.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class languageManager : MonoBehaviour
{
    /// <summary>
    /// Flag images assigned in the inspector; Awake stores them in flagList under the same ids as
    /// the string tables, so the button in OnGUI shows the flag of the language in use.
    /// </summary>
    public Texture flagEnglish;
    public Texture flagFrench;
    public Texture flagRussian;
    private Texture currentTexture;
    /// <summary>
    /// Maps a language id (0 English, 1 French, 2 Russian) to its string table. It is static so
    /// translate can be called without a reference to this component, but it is only filled in
    /// Awake, so translate needs an instance of this component to have woken first.
    /// </summary>
    public static Hashtable langList;
    private Hashtable flagList;
    /// <summary>
    /// Source text to translated text. Keys are the strings callers pass in: some are placeholders
    /// such as "__SLOWFPSWARNING__" that stand for long messages, and some are composite-format
    /// strings like "{0} ready!" whose translation keeps the same {0} slot.
    /// </summary>
    public static  Hashtable en;
    public static  Hashtable fr;
    public static  Hashtable ru;
    /// <summary>
    /// Index of the active language. Every lookup in langList and flagList uses it, so it has to
    /// stay in 0..2; toggle wraps it to keep it there.
    /// </summary>
    public static int currentID;
    
	/// <summary>
	/// Each Awake creates fresh tables and replaces the static ones, so a second instance rebuilds
	/// them rather than adding to them. Hashtable.Add throws on a repeated key, so each key may
	/// appear only once per table.
	/// </summary>
	public virtual void Awake()
    {
        en = new Hashtable();
        fr = new Hashtable();
		ru = new Hashtable();
        langList = new Hashtable();
        langList.Add(0,en);
        langList.Add(1,fr);
        langList.Add(2,ru);
        flagList = new Hashtable();
        flagList.Add(0,flagEnglish);
        flagList.Add(1,flagFrench);
        flagList.Add(2,flagRussian);
        // The English table holds only placeholders and keys whose shown text differs from the
        // key; every other English string comes back unchanged through translate's fallback, e.g.
        // "Start" is not here, so translate("Start") returns "Start".
        en.Add("terrain","Construction Site");
        en.Add("training_area","Training Area");
        en.Add("Advanced settings","Advanced settings (p)");
        en.Add("__WebPlayerNoJoystick__","You have no joystick plugged in. This web player edition is pre configured to work with the Logitech GamePad. The Stand alone version of this simulator gives you access to inputs settings so that you can configure up to two joysticks to drive the excavator.");
        en.Add("__WindowsWebPlayerNoJoystick__","Note: Windows platform requires that you plug your joystick first and then load this page, else joystick won't get recognized.");
        en.Add("__standAloneNoJoystick__","You have no joystick plugged in. The system can let you use up to two joysticks for perfect simulation handling. To properly use your joystick(s), relaunch the application and edit the inputs properties to bind joysticks and inputs together.");
        en.Add("__SLOWFPSWARNING__","The framerate is too slow for an enjoyable experience. Try turning off all visual effects");
        en.Add("__SLOWFPSWEBWARNING__","You can select a lower quality version trading off visual quality effects.");
        en.Add("__SLOWFPSEXEWARNING__","You can restart the application and select a lower resolution or lower quality.");
        // The French and Russian tables key on the English wording, and list both "terrain" and
        // "Terrain World" (and both training-area forms), so either key finds a translation.
        fr.Add("terrain","Site de Construction");
        fr.Add("Terrain World","Site de Construction");
        fr.Add("training_area","Site d\'Entrainement");
        fr.Add("Training Area","Terrain d\'Entrainement");
        fr.Add("Excavator Simulation","Simulation de Pelleteuse");
        fr.Add("Start","Commencer");
        fr.Add("Loading Content","Chargement du contenu");
        fr.Add("{0} ready!","{0} prêt!");
        fr.Add("Loading {0}","Chargement du {0}");
        fr.Add("Inputs Console","Controleur");
        fr.Add("Console","Controleur");
        fr.Add("Control the crane","Controle de la pelleteuse");
        fr.Add("Turret","Tourelle");
        fr.Add("Arm 1","Bras 1");
        fr.Add("Arm 2","Bras 2");
        fr.Add("Arm 3","Bras 3");
        fr.Add("Bucket","Godet");
        fr.Add("Cabin View (Space Bar)","Vue intérieur (barre espace)");
        fr.Add("Volume","Volume");
        fr.Add("Advanced settings","Plus d\'options (p)");
        fr.Add("Settings Manager","Réglages");
        fr.Add("Contact Form","Message");
        fr.Add("Message:","Message:");
        fr.Add("Back","Retour");
        fr.Add("You can get in touch with me here.","Contactez moi directement");
        fr.Add("Processing... please wait.","Envoie... veuillez patienter");
        fr.Add("Form submition failed: ","Envoie du message échoué: ");
        fr.Add("Form submitted","Message envoyé");
        fr.Add("{0} character(s) left","{0} caractères(s) encore possible.");
        fr.Add("Send","Envoyer");
        fr.Add("Change settings here","Changer les réglages");
        fr.Add("Use alternative skin. Press 2","Changer de theme. Appuyer sur 2");
        fr.Add("- Quality management","- Qualité");
        fr.Add("Display Frame Rate. ","Afficher le nombre d\'images/seconde ");
        fr.Add("Let the system adjust visual effects.","Laisser le système ajuster les effets visuels");
        fr.Add("- Visual Effects","- Effets visuels");
        fr.Add("Bloom and Flares filter. Press 3 ","Brillance et rayonnement. Appuyer sur 3");
        fr.Add("Contrast Enhanced filter. Press 4 ","Plus de contraste. Appuyer sur 4");
        fr.Add("SSAO filter ( subtle shadows ). Press 5 ","Filtre SSAO (ombrage).Appuyer sur 5");
        fr.Add("Shadows. Press 6 ","Ombres. Appuyez sur 6");
        fr.Add("Reflection. Press 7 ","Reflection. Appuyer sur 7");
        fr.Add("- worlds: Press 0","- Terrains: Appuyer sur 0");
        fr.Add("Contact Form sent: ","Message envoyé");
        fr.Add("Loading {0} {1:F2}%","Chargement du {0} {1:F2}%");
        fr.Add("This simulation is pre configured to work with a \'logitech gamepad\'.","Cette Simulation est pre configurer avec le joystick \'Logitech gamepad\'.");
        fr.Add("__WebPlayerNoJoystick__","Aucun joystick n\'est detecté. Cette version en ligne est pre configuré avec le Logitech GamePad. La version executable de ce simulateur permet la configuration d\'autre joysticks pour, par example, piloter la pelleteuse avec 2 joysticks.");
        fr.Add("More infos","Plus d\'infos");
        fr.Add("!!Ready to Use!!","!!Pret à l\'emploi!!");
        fr.Add("You currently have {0} joystick(s) plugged","Vous avez {0} joystick(s) branché");
        fr.Add("Download the standalone version","Télécharger la version executable");
        fr.Add("__WindowsWebPlayerNoJoystick__","Note: Avec Windows, vous devez d\'abord brancher vos joysticks et ensuite lancer l\'application, autrement les joysticks ne seront pas reconnues.");
        fr.Add("__standAloneNoJoystick__","Aucun joystick n\'est detecté. Cette simulation accepte jusqu\'a 2 joystick pour une prise en main realiste. Pour configurer vos joysticks, relancer l\'application et modifier les réglages dans l\'onglet \'input\'.");
        fr.Add("Frame rate issue","Limite de puissance");
        fr.Add("What now?","Que faire?");
        fr.Add("__SLOWFPSWARNING__","Le nombre d\'image par secondes est trop bas. Essayez d\'enlever les effets visuels");
        fr.Add("__SLOWFPSWEBWARNING__","Vous pouvez selectionner une version de plus basse qualité.");
        fr.Add("__SLOWFPSEXEWARNING__","Vous pouvez redemarrer l\'application et selectionnez une resolution et/ou une qualité plus basse.");
        fr.Add("Launch lower quality version","Lancer une version de plus basse qualité");
        fr.Add("Quit","Quitter");
        fr.Add("Continue","Continuer");
        fr.Add("Help","Aide");
        ru.Add("terrain","Строительная площадка");
        ru.Add("Terrain World","Строительная площадка");
        ru.Add("training_area","Область обучения");
        ru.Add("Training Area","Область обучения");
        ru.Add("Excavator Simulation","Симулятор Экскаватора");
        ru.Add("Start","Пуск");
        ru.Add("Loading Content","Загрузка информации");
        ru.Add("{0} ready!","{0} готова!");
        ru.Add("Loading {0}","Загрузка {0}");
        ru.Add("Loading {0} {1:F2}%","Загрузка {0} {1:F2}%");
        ru.Add("Inputs Console","Консоль");
        ru.Add("Console","консоль");
        ru.Add("Control the crane","Управление Экскаватором");
        ru.Add("Turret","Башня");
        ru.Add("Arm 1","Стрела 1");
        ru.Add("Arm 2","Стрела 2");
        ru.Add("Arm 3","Рукоять");
        ru.Add("Bucket","Ковш");
        ru.Add("Cabin View (Space Bar)","Вид из кабины (Пробел)");
        ru.Add("Volume","Звук");
        ru.Add("Advanced settings","Расширенные настройки (p)");
        ru.Add("Settings Manager","Диспетчер параметров");
        ru.Add("- Interface","- Интерфейс");
        ru.Add("- Quality management","- Управление качеством");
        ru.Add("Contact Form","Контактный формуляр");
        ru.Add("Message:","письмо:");
        ru.Add("Back","Назад");
        ru.Add("You can get in touch with me here.","Вы можете связаться со мной здесь");
        ru.Add("Processing... please wait.","Обработка ... Пожалуйста, подождите.");
        ru.Add("Form submition failed: ","Не удалось отправить письмо: ");
        ru.Add("Form submitted","");
        ru.Add("{0} character(s) left","Осталось {0} символов");
        ru.Add("Send","Отправить");
        ru.Add("Change settings here","Изменение настроек");
        ru.Add("Use alternative skin. Press 2","Использовать альтернативную тему. (2)");
        ru.Add("- Visual Effects","- Визуальные эффекты");
        ru.Add("Display Frame Rate. ","Частота кадров дисплея. ");
        ru.Add("Let the system adjust visual effects.","Оптимизировать визуальные эффекты.");
        ru.Add("Bloom and Flares filter. Press 3 ","Фильтр блума и вспышки. (3)");
        ru.Add("Contrast Enhanced filter. Press 4 ","Фильтр Контраста. (4)");
        ru.Add("SSAO filter ( subtle shadows ). Press 5 ","Фильтр SSAO (тонкие тени). (5)");
        ru.Add("Shadows. Press 6 ","Тени. (6)");
        ru.Add("Reflection. Press 7 ","Отражние. (7)");
        ru.Add("- worlds: Press 0","- Локации: (0)");
        ru.Add("Contact Form sent: ","Сообщение отправлено: ");
        ru.Add("This simulation is pre configured to work with a \'logitech gamepad\'.","Этот симулятор подготовлен к работе с джойстиком \'Logitech gamepad\'.");
        ru.Add("__WebPlayerNoJoystick__","Джойстик не найден. Данная версия в сети интернет подготовлена к работе с джойстиком Logitech GamePad. Установленная версия симулятора позволяет управлять Экскаватором двумя джойстиками.");
        ru.Add("More infos","Больше информации");
        ru.Add("!!Ready to Use!!","!!Готов к работе!!");
        ru.Add("You currently have {0} joystick(s) plugged","Вы подключили {0} джойстик(а)");
        ru.Add("Download the standalone version","Загрузить приложение для ПК");
        ru.Add("__WindowsWebPlayerNoJoystick__","Примечание: В Windows Вы должны сначала подключить ваши джойстики, а затем запустить приложение, в противном случае джойстики не будут распознаны.");
        ru.Add("__standAloneNoJoystick__","Ни один джойстик не определен. Этот симулятор позволяет работать с одним или двумя джойстиками как в реальной работе с Экскаватором. Для конфигурации ваших джойстиков перезапустите приложение и измените настройки в \'input.");
        ru.Add("Frame rate issue","Предел мощности");
        ru.Add("What now?","Что делать?");
        ru.Add("__SLOWFPSWARNING__","Слишком медленная частота кадров для приятной работы. Попробуйте отключить все визуальные эффекты.");
        ru.Add("__SLOWFPSWEBWARNING__","Вы можете выбрать более низкое качество.");
        ru.Add("__SLOWFPSEXEWARNING__","Вы можете перезапустить приложение и выбрать более низкое разрешение или более низкое качества приложения.");
        ru.Add("Launch lower quality version","Выбрать более низкое качество");
        ru.Add("Quit","Выход");
        ru.Add("Continue","Продолжить");
        ru.Add("Help","Помощь");
        // A first run has no saved choice, so the language comes from the operating system and is
        // saved at once; later runs reuse the stored id and ignore the system setting. Example: a
        // French system on first run gives currentID 1, and if the user then toggles to English,
        // id 0 is what later runs load.
        if (!PlayerPrefs.HasKey("language"))
        {
            if (Application.systemLanguage == SystemLanguage.French)
            {
                currentID = 1;
            }
            else
            {
                if (Application.systemLanguage == SystemLanguage.Russian)
                {
                    currentID = 2;
                }
                else
                {
                    // Any system language other than French or Russian falls back to English.
                    currentID = 0;
                }
            }
            PlayerPrefs.SetInt("language", currentID);
        }
        else
        {
            // HasKey was just checked, so the 0 default is not reached here; the stored value is
            // used as is, so it must already be 0, 1 or 2 for the lookups in translate and OnGUI.
            currentID = PlayerPrefs.GetInt("language", 0);
        }
    }
    
    /// <summary>
    /// Moves to the next language in the order English, French, Russian and back: 0 becomes 1, 1
    /// becomes 2, and 2 becomes 3, which wraps to 0. The choice is written to PlayerPrefs right
    /// away, so the next Awake starts in it.
    /// </summary>
    public static  void toggle()
    {
        currentID++;
        if (currentID > 2)
        {
            currentID = 0;
        }
        PlayerPrefs.SetInt("language", currentID);
    }
    
    /// <summary>
    /// Returns the entry for aString in the current language's table, or aString itself when that
    /// table has no such key. Example: with currentID 1, "Quit" gives "Quitter"; with currentID 0,
    /// "Quit" is not in the English table, so "Quit" is returned unchanged.
    /// </summary>
    public static  string translate(string aString)
    {
        if (((Hashtable)langList[currentID]).ContainsKey(aString))
        {
            return (string)((Hashtable)langList[currentID])[aString];
        }
        else
        {
            return aString;
        }
    }
    
    /// <summary>
    /// Switches language whenever InputBroker.getCharDown("1") is true, the same as clicking the
    /// flag.
    /// </summary>
    public virtual void Update()
    {
        if (InputBroker.getCharDown("1"))
        {
            toggle();
        }
    }
    
    public virtual void OnGUI()
    {
        // The flag button is 64x64 pixels, 10 pixels from the right edge (74 - 64) and 26 from the
        // bottom (90 - 64), so it stays in that corner at any screen size. It draws the texture
        // for currentID, so a click both changes the language and swaps the flag on the next GUI
        // pass.
        if (GUI.Button(new Rect(Screen.width - 74, Screen.height - 90, 64, 64), (Texture)flagList[currentID], GUI.skin.GetStyle("")))
        {
            toggle();
        }
    }
    
	public virtual void Main() {}
}
