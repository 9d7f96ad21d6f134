/*
 * Reads autocomplete word lists for PHP, CSS and JavaScript from ./autocomplete into static
 * fields, and builds a map from CSS lines of the form name=a,b,c.
 */
using System.Collections.Generic;
using System.IO;

namespace Cynobex
{
  public class Autocompleters
  {
    public static string[] PhpLines;
    public static string[] CSS1;
    public static string[] JavaScriptLines;
    public static Dictionary<string, string[]> CSS2 = new Dictionary<string, string[]>();

    public Autocompleters()
    {
    }

    public static void LoadAutocompleters(object stateInfo)
    {
      // When the folder is missing, every field except CSS2 stays null.
      if (!Directory.Exists("./autocomplete"))
        return;
      Autocompleters.PhpLines = File.ReadAllLines("./autocomplete/php.ini");
      Autocompleters.CSS1 = File.ReadAllLines("./autocomplete/css.ini");
      Autocompleters.JavaScriptLines = File.ReadAllLines("./autocomplete/javascript.ini");
      foreach (string cs1 in Autocompleters.CSS1)
      {
        string[] strArray = cs1.Split('=');
        // Lines without '=' are kept only in CSS1, and for "a=b=c" only "b" is used. Add throws on
        // a repeated name, or if this runs twice, because CSS2 is never cleared.
        if (strArray.Length > 1)
          Autocompleters.CSS2.Add(strArray[0], strArray[1].Split(','));
      }
    }
  }
}
