/*
 * Pairs display text with a value of any type; list controls show Text through ToString.
 */
using System.Windows.Forms;

namespace Cynobex
{
	public class ListBoxItem
	{
		public string Text { get; set; }
		public object Value { get; set;	}
		
		public override string ToString()
		{
			return Text;
		}
	}
}
