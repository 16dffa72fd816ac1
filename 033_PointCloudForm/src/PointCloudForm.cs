/*
 * Saves and loads a list of color ranges, each a from/to pair of doubles with a color, in a binary
 * file using BinaryFormatter. ObjectToSerialize wraps the list, and it and ColorData both write
 * and read named values through ISerializable, so the key strings in each constructor must match
 * those in GetObjectData. Both Serializer methods attach a SimpleBinder, which limits the types
 * resolved while reading to a fixed list. Loading shows a message box and returns null on failure,
 * while saving lets exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Windows.Forms;
using System.IO;

namespace PointCloudForm
{


  /// <summary>
  /// Hold User Color Data.
  /// </summary>
  [Serializable()]
  public class ColorData : ISerializable
  {
    public double _from;
    public double _to;
    public Color _col = Color.White;

    #region Serialization part of the class
    public ColorData()
    {
    }

    /// <summary>
    /// Deserialization constructor: if any of the three keys is missing from the stream, GetValue
    /// throws SerializationException.
    /// </summary>
    public ColorData(SerializationInfo info, StreamingContext ctxt)
    {
      _from = (double)info.GetValue("From", typeof(double));
      _to = (double)info.GetValue("To", typeof(double));
      _col = (Color)info.GetValue("Color", typeof(Color));
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      info.AddValue("From", _from);
      info.AddValue("To", _to);
      info.AddValue("Color", _col);
    }
    #endregion
  }

  /// <summary>
  /// Hold User Color Data - serialized.
  /// </summary>
  [Serializable()]
  public class ObjectToSerialize : ISerializable
  {
    private List<ColorData> _colors;
    public List<ColorData> Colors
    {
      get { return _colors; }
      set { _colors = value; }
    }

    #region Serialization part of the class

    public ObjectToSerialize()
    {
    }

    public ObjectToSerialize(SerializationInfo info, StreamingContext ctxt)
    {
      _colors = (List<ColorData>)info.GetValue("Colors", typeof(List<ColorData>));
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      // The whole list is stored as one value, so a null list is written and read back as null.
      info.AddValue("Colors", _colors);
    }
    #endregion
  }

  public class SimpleBinder : SerializationBinder
  {
    /// <summary>
    /// Every type a stored ObjectToSerialize graph can name is listed here, including the array
    /// that backs List&lt;ColorData&gt;.
    /// </summary>
    private static readonly Type[] _allowedTypes = new Type[]
    {
      typeof(ObjectToSerialize), typeof(ColorData), typeof(List<ColorData>), typeof(ColorData[]), typeof(Color)
    };

    public override Type BindToType(string assemblyName, string typeName)
    {
      // The bare name is tried first, then the name qualified with the assembly; a resolved type
      // outside _allowedTypes is rejected just like an unresolved one.
      Type type = Type.GetType(typeName);
      if (type == null)
        type = Type.GetType(typeName + ", " + assemblyName);
      if (type == null || Array.IndexOf(_allowedTypes, type) < 0)
        throw new SerializationException("Type not allowed: " + typeName);
      return type;
    }
  }

  public class Serializer
  {
    public Serializer()
    {
    }

    public void SerializeObject(string filename, ObjectToSerialize objectToSerialize)
    {
      if (objectToSerialize == null)
        throw new ArgumentNullException("objectToSerialize cannot be null");
      Stream stream = null;
      try
      {
        // FileMode.Create truncates any existing file before anything is written.
        stream = File.Open(filename, FileMode.Create);
        SimpleBinder aBinder = new SimpleBinder();
        BinaryFormatter bFormatter = new BinaryFormatter();
        bFormatter.Binder = aBinder;
        bFormatter.Serialize(stream, objectToSerialize);
      }
      finally
      {
        if (stream != null)
          stream.Close();
      }
    }

    /// <summary>
    /// Deserialize object.
    /// </summary>
    /// <param name="filename"><see cref="String"/> name of file.</param>
    public ObjectToSerialize DeSerializeObject(string filename)
    {
      ObjectToSerialize objectToSerialize = null;
      Stream stream = null;
      try
      {
        stream = File.Open(filename, FileMode.Open);
        SimpleBinder aBinder = new SimpleBinder();
        BinaryFormatter bFormatter = new BinaryFormatter();
        bFormatter.Binder = aBinder;
        // If the root object is another allowed type, such as a bare List<ColorData>, this cast
        // throws, and the catch below handles it like any other failure.
        objectToSerialize = (ObjectToSerialize)bFormatter.Deserialize(stream);
      }
      catch (Exception e)
      {
        // The error is reported here and not rethrown, so the method returns null.
        MessageBox.Show("The application failed: " + e.Message);
      }
      finally
      {
        if (stream != null)
          stream.Close();
      }
      return objectToSerialize;
    }
  }
}
