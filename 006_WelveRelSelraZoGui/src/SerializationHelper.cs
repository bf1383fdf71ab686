using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using DataDynamics.SharpUI.Toolbars;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui
{
	/// <summary>
  /// Statische Helfer zum Manipulieren der Serialisierungsdaten.
	/// </summary>
	public class SerializationHelper
  {
    #region serialization constants
    /// <summary>
    /// Special CultureInfo including numberformat with generic vales. Should be used in all xml attribute serializations.
    /// </summary>
    public static readonly CultureInfo SERIALIZATION_CULTURE_INFO = CultureInfo.InvariantCulture;
    #endregion

    #region serializing with culture info
    /// <summary>
    /// Serializes the specified color to a compact string value use this function 
    /// for use in Xml files for example.
    /// </summary>
    /// <param name="color">The color to serialize.</param>
    /// <returns>A compact string serialization of the color value.</returns>
    public static string ColorToString(Color color)
    {
      // Alpha comes last, as "#RRGGBBAA", the order ParseHTMLColorFormat reads back. Opaque red is
      // "#FF0000FF".
      return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.R, color.G, color.B, color.A);
    }

    /// <summary>
    /// Deserializes the specified color string value to the associated Color value.
    /// </summary>
    /// <param name="colorSpec">The color string to deserialize.</param>
    /// <returns>The associated Color value.</returns>
    /// <exception cref="FormatException">Thrown if <paramref name="colorSpec"/> is not a valid color format.</exception>
    public static Color ColorFromString(string colorSpec)
    {
      if (colorSpec == null)
      {
        throw new NullReferenceException("Cannot convert null into a color value");
      }

      // Formats are tried in order: "#RRGGBB" with optional alpha pair, space-separated fractions,
      // then a KnownColor name ignoring case and surrounding spaces. The thrown FormatException
      // carries only the failure from the name lookup.
      try
      {
        return ParseHTMLColorFormat(colorSpec);
      }
      catch (FormatException)
      {
        try
        {
          return ParseFloatColorFormat(colorSpec);
        }
        catch (Exception)
        {
          try
          {
            return ParseNameColorFormat(colorSpec.Trim());
          }
          catch (Exception e)
          {
            throw new FormatException(App.I18nHelper.GetString("exception.invalid.color.format", colorSpec), e);
          }
        }
      }
    }

    /// <summary>
    /// Deserializes the specified position string value to the associated Position value.
    /// </summary>
    /// <param name="positionSpec">The string value to deserialize.</param>
    /// <returns>The associated Position value.</returns>
    /// <exception cref="FormatException">Thrown if <paramref name="positionSpec"/> is not a valid position format.</exception>
    public static Position PositionFromString(string positionSpec)
    {
      // Unlike colours and time spans, a null spec yields null instead of an exception.
      if (positionSpec == null)
      {
        return null;
      }

      double[] values = ParseDoubleArray(positionSpec.Trim());

      // Up to six values are accepted. An empty or blank spec already fails in ParseDoubleArray.
      if (values.Length > 6) // max 3 Position + 3 Euler anles
      {
        throw new FormatException(App.I18nHelper.GetString("exception.invalid.position.format", positionSpec));
      }

      return new Position(values);
    }

    /// <summary>
    /// Deserializes the specified translation string value to the associated Translation value.
    /// </summary>
    /// <param name="translationSpec">The string value to deserialize.</param>
    /// <returns>The associated Translation value.</returns>
    /// <exception cref="FormatException">Thrown if <paramref name="translationSpec"/> is not a valid translation format.</exception>
    public static Translation TranslationFromString(string translationSpec)
    {
      if (translationSpec == null)
      {
        return null;
      }

      double[] values = ParseDoubleArray(translationSpec.Trim());

      if (values.Length > 3) // max 3 Translation 
      {
        throw new FormatException(App.I18nHelper.GetString("exception.invalid.translation.format", translationSpec));
      }

      return new Translation(values);
    }

    /// <summary>
    /// Serializes the specified time span to a string value use this function 
    /// for use in Xml files for example.
    /// </summary>
    /// <param name="timeSpan">The time span to serialize.</param>
    /// <returns>A string serialization of the TimeSpan value - always as double value in seconds.</returns>
    public static string TimeSpanToString(TimeSpan timeSpan)
    {
      // Always seconds in invariant format, so one and a half minutes gives "90", which
      // TimeSpanFromString reads back through its numeric branch.
      return timeSpan.TotalSeconds.ToString(SERIALIZATION_CULTURE_INFO.NumberFormat);
    }

    /// <summary>
    /// Serializes the specified double array to a string value use this function 
    /// for use in Xml files for example.
    /// </summary>
    /// <param name="array">A double array to serialize.</param>
    /// <returns>A string serialization of the double array where the array elements are seperated by spaces.</returns>
    public static string DoubleArrayToString(double[] array)
    {
      // Elements are joined with single spaces so ParseDoubleArray can read them back. An empty
      // array gives an empty string, which ParseDoubleArray rejects.
      string result = "";
      for (int i = 0; i < array.Length; i++)
      {
        result += array[i].ToString(SERIALIZATION_CULTURE_INFO.NumberFormat);

        if (i != array.Length - 1)
        {
          result += " ";
        }
      }

      return result;
    }

    /// <summary>
    /// Deserializes the specified time span string value to the associated TimeSpan value.
    /// </summary>
    /// <param name="timeSpanSpec">The time span string to deserialize - either 
    /// supported seconds value as double or complex hh:mm:ss format.</param>
    /// <returns>The associated TimeSpan value.</returns>
    /// <exception cref="FormatException">Thrown if <paramref name="timeSpanSpec"/> is not a valid time span format.</exception>
    public static TimeSpan TimeSpanFromString(string timeSpanSpec)
    {
      if (timeSpanSpec == null)
      {
        throw new NullReferenceException("Cannot convert null into a timespan value");
      }

      // Only a FormatException is rewrapped; an OverflowException from either branch passes
      // through unchanged.
      try
      {
        double timespan;

        // The seconds form is tried first, so "90" means 90 seconds rather than the 90 days
        // TimeSpan.Parse would read. "00:01:30" falls through to TimeSpan.Parse. Thousands
        // separators are accepted, so "1,5" reads as 15 seconds.
        if (double.TryParse(timeSpanSpec.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, SERIALIZATION_CULTURE_INFO.NumberFormat, out timespan))
        {
          return TimeSpan.FromSeconds(timespan);
        }
        else
        {
          // try parsing the timeSpan as it is a complex value
          return TimeSpan.Parse(timeSpanSpec.Trim());
        }
      }
      catch (FormatException formatException)
      {
        // rethrow a format exception
        throw new FormatException(App.I18nHelper.GetString("exception.invalid.timeSpan.format", timeSpanSpec), formatException);
      }
    }

    /// <summary>
    /// Loads a float value from an Xml string.
    /// </summary>
    /// <param name="s">The string to parse.</param>
    /// <returns>The parsed float value.</returns>
    public static float XmlStringToFloat(string s)
    {
      return float.Parse(s, SERIALIZATION_CULTURE_INFO.NumberFormat);
    }

    /// <summary>
    /// Loads a double value from an Xml string.
    /// </summary>
    /// <param name="s">The string to parse.</param>
    /// <returns>The parsed double value.</returns>
    public static double XmlStringToDouble(string s)
    {
      return double.Parse(s, SERIALIZATION_CULTURE_INFO.NumberFormat);
    }
        
    /// <summary>
    /// Converts a float to a string usable for Xml serialization.
    /// </summary>
    /// <param name="f">The float value.</param>
    /// <returns>The string representation of the float value.</returns>
    public static string FloatToXmlString(float f)
    {
      return f.ToString(SERIALIZATION_CULTURE_INFO.NumberFormat);
    }

    /// <summary>
    /// Converts a double to a string usable for Xml serialization.
    /// </summary>
    /// <param name="d">The double value.</param>
    /// <returns>The string representation of the double value.</returns>
    public static string DoubleToXmlString(double d)
    {
      return d.ToString(SERIALIZATION_CULTURE_INFO.NumberFormat);
    }
    #endregion

    #region toolbar layout
    private const int TOOLWINDOW_WIDTH_ADJUSTMENT = 22; // Erfahrungswert für die Build-Ansicht
    private const int TOOLWINDOW_HEIGHT_ADJUSTMENT = 5; // Erfahrungswert für die Build-Ansicht

    public static IList ToolLayoutToLayoutInfo(UiToolbarManager toolManager, string prefix)
    {
      IList s = new ArrayList();
      ToolWindowLayoutInfo p;

      foreach (ToolWindow tool in toolManager.ToolWindows)
      {
        p = new ToolWindowLayoutInfo();
        // The prefix becomes part of the stored name, so LayoutInfoToToolLayout needs the same
        // prefix to find the entry.
        p.Name = prefix + tool.Name;
        p.IsFloating = tool.Floating;
        p.Width = tool.FloatingSize.Width - TOOLWINDOW_WIDTH_ADJUSTMENT;
        p.Height = tool.FloatingSize.Height - TOOLWINDOW_HEIGHT_ADJUSTMENT;
        p.X = tool.FloatLocation.X;
        p.Y = tool.FloatLocation.Y;
        s.Add(p);
      }
      return s;
    }

    public static void LayoutInfoToToolLayout(IList layoutInfos, UiToolbarManager toolManager, string prefix)
    {
      foreach (ToolWindow tw in toolManager.ToolWindows)
      {
        // Entries match on prefix plus tool name, and only the first match is applied. Tool
        // windows without an entry keep their current layout.
        foreach (ToolWindowLayoutInfo tlInfo in layoutInfos)
        {
          // The stored size goes to the hosted control, and the floating frame gets 22 by 5 pixels
          // more, so 300 x 200 becomes 322 x 205.
          if (tlInfo.Name.Equals(prefix + tw.Name))
          {
            // So kommt man an die Contentsize
            tw.HostedControl.Size = new Size(tlInfo.Width, tlInfo.Height);

            // Ein bisschen mit der Contentsize herumspielen
            tw.FloatingSize = new Size(tlInfo.Width + TOOLWINDOW_WIDTH_ADJUSTMENT,
              tlInfo.Height + TOOLWINDOW_HEIGHT_ADJUSTMENT);
            tw.FloatLocation = new Point(tlInfo.X, tlInfo.Y);

            if (tlInfo.IsFloating == tw.Floating)
            {
              break;
            }

            tw.Floating = tlInfo.IsFloating;
            break;
          }
        }
      }
    }
    #endregion

    #region private deserializing helpers
    private static Color ParseHTMLColorFormat(string colorSpec)
    {
      // The length is checked exactly, so surrounding spaces make this format fail.
      if ((colorSpec.Length != 7 && colorSpec.Length != 9) || !colorSpec.StartsWith("#"))
      {
        throw new FormatException(App.I18nHelper.GetString("exception.invalid.color.format", colorSpec));
      }

      byte a, r, g, b;
      try
      {
        r = byte.Parse(colorSpec.Substring(1, 2), NumberStyles.HexNumber);
        g = byte.Parse(colorSpec.Substring(3, 2), NumberStyles.HexNumber);
        b = byte.Parse(colorSpec.Substring(5, 2), NumberStyles.HexNumber);
        // A seven-character spec has no alpha pair and is read as opaque.
        a = (colorSpec.Length == 9) ? byte.Parse(colorSpec.Substring(7, 2), NumberStyles.HexNumber) : (byte)255;
      }
      catch (Exception e)
      {
        throw new FormatException(App.I18nHelper.GetString("exception.invalid.color.format", colorSpec), e);
      }

      return Color.FromArgb(a, r, g, b);
    }

    /// <summary>
    /// Components are fractions scaled by 255 and truncated, so "1 0.5 0 1" gives R 255, G 127, B
    /// 0, A 255. Missing components become 0, so three values give a fully transparent colour. A
    /// value above 1 makes Color.FromArgb throw, and the caller then tries a colour name.
    /// </summary>
    private static Color ParseFloatColorFormat(string colorSpec)
    {
      double[] values = ParseDoubleArray(colorSpec);

      if (values.Length > 4)
      {
        throw new FormatException(App.I18nHelper.GetString("exception.invalid.color.format", colorSpec));
      }

      int[] rgbVals = new int[4];
      rgbVals[0] = (values.Length > 0) ? (int)(255 * values[0]) : 0;
      rgbVals[1] = (values.Length > 1) ? (int)(255 * values[1]) : 0;
      rgbVals[2] = (values.Length > 2) ? (int)(255 * values[2]) : 0;
      rgbVals[3] = (values.Length > 3) ? (int)(255 * values[3]) : 0;
      
      return Color.FromArgb(rgbVals[3], rgbVals[0], rgbVals[1], rgbVals[2]);
    }

    private static Color ParseNameColorFormat(string colorSpec)
    {
      try
      {
        KnownColor color = (KnownColor)Enum.Parse(typeof(KnownColor), colorSpec, true);
        return Color.FromKnownColor(color);
      }
      catch (Exception e)
      {
        throw new FormatException(App.I18nHelper.GetString("exception.invalid.color.format", colorSpec), e);
      }
    } 

    /// <summary>
    /// Values must be separated by exactly one space and use a dot for decimals. Two spaces or an
    /// empty string produce an empty token and a FormatException, so the result always has at least
    /// one element.
    /// </summary>
    public static double[] ParseDoubleArray(string asText)
    {
      IList doubles = new ArrayList();
      foreach (string value in asText.Split(' '))
      {
        try
        {
          doubles.Add(double.Parse(value, SERIALIZATION_CULTURE_INFO.NumberFormat));
        }
        catch (Exception e)
        {
          throw new FormatException(App.I18nHelper.GetString("exception.invalid.format", asText), e);
        }
      }

      double[] result = new double[doubles.Count];
      doubles.CopyTo(result, 0);
      return result;
    }
    #endregion

  }
}
