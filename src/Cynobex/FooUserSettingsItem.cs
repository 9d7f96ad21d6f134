/*
 * One saved setting, serialized to XML: a control name together with a single value and an array
 * of values.
 */
using System;
using System.Xml.Serialization;

namespace Cynobex
{
  [Serializable]
  [XmlRoot("FooUserSettingsItem")]
  public class FooUserSettingsItem
  {
    public string cName { get; set; }

    public object cValue { get; set; }

    public object[] cValues { get; set; }
  }
}
