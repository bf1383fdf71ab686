/*
 * Holds one line as a start point and an end point, each an azimuth and a height, plus a
 * shortest-path flag and a name. Setters only store values and fire no change events. In XML the
 * four coordinates travel as two text attributes, startPos and endPos, each holding an
 * azimuth/height pair written and read by SerializationHelper. The numeric properties are
 * XmlIgnore, so that serialization goes only through the pair strings.
 */
using System;
using System.ComponentModel;

using PropertyGridUtils;
using System.Xml.Serialization;

using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.Model
{
  /// <summary>
  /// Line object with start and end azimuth and height values.
  /// </summary>
  public class Line
  {
    [GlobalizedProperty(BaseName = "resources.Messages",
      CategoryId = "model.propertyCategory.locationAndSize",
      DisplayNameId = "model.line.startAzimuth.DisplayName",
      DescriptionId = "model.line.startAzimuth.Description")]
    [XmlIgnore]
    public double StartAzimuth
    {
      get
      {
        return _startAzimuth;
      }
      set
      {
        _startAzimuth = value;
      }
    }
    [XmlIgnore]
    [GlobalizedProperty(BaseName = "resources.Messages",
      CategoryId = "model.propertyCategory.locationAndSize",
      DisplayNameId = "model.line.startHeight.DisplayName",
      DescriptionId = "model.line.startHeight.Description")]
    public double StartHeight
    {
      get
      {
        return _startHeight;
      }
      set
      {
        _startHeight = value;
      }
    }
    [GlobalizedProperty(BaseName = "resources.Messages",
      CategoryId = "model.propertyCategory.locationAndSize",
      DisplayNameId = "model.line.endAzimuth.DisplayName",
      DescriptionId = "model.line.endAzimuth.Description")]
    [XmlIgnore]
    public double EndAzimuth
    {
      get
      {
        return _endAzimuth;
      }
      set
      {
        _endAzimuth = value;
      }
    }
    [XmlIgnore]
    [GlobalizedProperty(BaseName = "resources.Messages",
      CategoryId = "model.propertyCategory.locationAndSize",
      DisplayNameId = "model.line.endHeight.DisplayName",
      DescriptionId = "model.line.endHeight.Description")]
    public double EndHeight
    {
      get
      {
        return _endHeight;
      }
      set
      {
        _endHeight = value;
      }
    }
    [XmlAttribute("shortestPath")]
    [Browsable(true)]
    [GlobalizedProperty(BaseName = "resources.Messages",
      CategoryId = "model.propertyCategory.visual",
      DisplayNameId = "model.line.shortestPath.DisplayName",
      DescriptionId = "model.line.shortestPath.Description")]
    public bool ShortestPath
    {
      get
      {
        return _shortestPath;
      }
      set
      {
        _shortestPath = value;
      }
    }
    
    /// <summary>
    /// Not serialized and hidden from the property grid. It starts as an empty string.
    /// </summary>
    [XmlIgnore]
    [Browsable(false)]
    public String Name
    {
      get
      {
        return _name;
      }
      set
      {
        _name = value;
      }
    }
    
    /// <summary>
    /// Read-only. It always returns the fixed text held in _namePrefix.
    /// </summary>
    public String NamePrefix
    {
      get
      {
        return _namePrefix;
      }
    }

    [XmlAttribute("startPos")]
    [Browsable(false)]
    public string XmlStartPos
    {
      get
      {
        // The pair order is fixed: index 0 holds the azimuth and index 1 the height. The setter
        // reads the values back in this same order.
        double[] pos = new double[2];
        pos[0] = this.StartAzimuth;
        pos[1] = this.StartHeight;
        return SerializationHelper.DoubleArrayToString(pos);
      }
      set
      {
        // The parsed array must hold at least two values. Index 0 becomes StartAzimuth and index 1
        // StartHeight, and any further values are ignored.
        double[] pos = SerializationHelper.ParseDoubleArray(value);
        this.StartAzimuth = pos[0];
        this.StartHeight = pos[1];
      }
    }

    [XmlAttribute("endPos")]
    [Browsable(false)]
    public string XmlEndPos
    {
      get
      {
        double[] pos = new double[2];
        pos[0] = this.EndAzimuth;
        pos[1] = this.EndHeight;
        return SerializationHelper.DoubleArrayToString(pos);
      }
      set
      {
        // Same layout as XmlStartPos: at least two values, with the first taken as EndAzimuth and
        // the second as EndHeight.
        double[] pos = SerializationHelper.ParseDoubleArray(value);
        this.EndAzimuth = pos[0];
        this.EndHeight = pos[1];
      }
    }

    private String _name = "";

    private String _namePrefix = "Line ";
    private double _startAzimuth = 0;
    private double _startHeight = 0;
    private double _endAzimuth = 0;
    private double _endHeight = 0;
    /// <summary>
    /// Lines take the shortest path unless the shortestPath attribute or the property grid sets
    /// this to false.
    /// </summary>
    private bool _shortestPath = true;
  }
}
