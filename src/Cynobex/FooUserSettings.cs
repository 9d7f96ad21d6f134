/*
 * XML-serializable root that holds the list of saved per-control setting items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cynobex
{
  [Serializable]
  [XmlRoot("FooUserSettings")]
  public class FooUserSettings
  {
    public List<FooUserSettingsItem> Controls = new List<FooUserSettingsItem>();
  }
}
