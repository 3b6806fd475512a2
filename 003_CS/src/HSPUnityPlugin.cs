/*
 * Provides a lazily created singleton that reaches the scene's HSPUnityPluginController, a
 * switchable logging helper, and static parsers for '$'-delimited text. Each parser reads one
 * field from the front of a ref string and cuts it off, so calling them in sequence walks a record
 * field by field in a fixed order. When no '$' is found, a parser returns false and leaves both of
 * its arguments unchanged.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class HSPUnityPlugin
{
    public static HSPUnityPlugin _instance;
    public HSPUnityPluginController _controller;

    /// <summary>
    /// Set to false to silence every call routed through Log, including the per-method traces in
    /// HSPUiUri.
    /// </summary>
    public static bool useLog = true;
    public static void Log (object message)
    {
        if (useLog) {
            Debug.Log (message);
        }
    }

    public static string version {
        get {
            return "1.4.0";
        }
    }

    public static HSPUnityPlugin instance {
        get {
            if (_instance == null) {
                _instance = new HSPUnityPlugin ();
            }
            return _instance;
        }
    }

    /// <summary>
    /// On first use it finds the controller in the scene and calls its Awake, then returns
    /// _controller, which is non-null only if Awake assigned it, because the found object is not
    /// stored here; with no controller in the scene, the cast gives null and the Awake call throws
    /// NullReferenceException.
    /// </summary>
    public HSPUnityPluginController controller {
        get {
            if (_controller == null) {
                HSPUnityPluginController tmpController = 
                    (HSPUnityPluginController)Object.FindObjectOfType (typeof(HSPUnityPluginController));
                tmpController.Awake ();
            }
            return _controller;
        }
        set {
            if (_controller == value) {
                return;
            }
            _controller = value;
        }
    }

    #region PARSER_METHODS
    /// <summary>
    /// Example: source "12$7$" yields resInt 12 and leaves "7$"; a non-numeric field throws
    /// FormatException and one outside int range throws OverflowException, while InvariantCulture
    /// keeps parsing independent of device locale.
    /// </summary>
    public static bool GetIntValue(ref string source, ref int resInt)
    {
        int tmpPos = source.IndexOf("$");
        if (tmpPos == -1) {
            return false;
        }
        resInt = int.Parse(source.Substring(0, tmpPos), CultureInfo.InvariantCulture);
        source = source.Remove(0, tmpPos+1);
        return true;
    }
    
    public static bool GetLongValue(ref string source, ref long resLong)
    {
        int tmpPos = source.IndexOf("$");
        if (tmpPos == -1) {
            return false;
        }
        resLong = long.Parse(source.Substring(0, tmpPos), CultureInfo.InvariantCulture);
        source = source.Remove(0, tmpPos+1);
        return true;
    }

    public static bool GetDoubleValue(ref string source, ref double resDouble)
    {
        int tmpPos = source.IndexOf("$");
        if (tmpPos == -1) {
            return false;
        }
        resDouble = double.Parse(source.Substring(0, tmpPos), CultureInfo.InvariantCulture);
        source = source.Remove(0, tmpPos+1);
        return true;
    }

    /// <summary>
    /// Only the exact text "true" gives true; "True" or "1" give false rather than failing.
    /// </summary>
    public static bool GetBoolValue(ref string source, ref bool resBool)
    {
        int tmpPos = source.IndexOf("$");
        if (tmpPos == -1) {
            return false;
        }
        resBool = source.Substring(0, tmpPos) == "true" ? true : false;
        source = source.Remove(0, tmpPos+1);
        return true;
    }

    /// <summary>
    /// Strings are length-prefixed, so "5$hello$3$" gives "hello" and leaves "3$", since strLen+1
    /// also drops the separator after the text, which lets the text itself contain '$'; a length
    /// past the remaining text throws ArgumentOutOfRangeException.
    /// </summary>
    public static bool GetStringValue(ref string source, ref string resString)
    {
        int tmpPos = source.IndexOf("$");
        if (tmpPos == -1) {
            return false;
        }
        int strLen = int.Parse(source.Substring(0, tmpPos), CultureInfo.InvariantCulture);
        source = source.Remove(0, tmpPos+1);
        resString = source.Substring(0, strLen);
        source = source.Remove(0, strLen+1);
        return true;
    }
    #endregion
}
