/*
 * Holds a form's pinned flag, location and size as one record.
 */
using System.Drawing;

namespace Cynobex
{
    public class FormStater
    {
        public bool Pinned { get; set; }
        public Point FPosition { get; set; }
        public Size FSize { get; set; }
    }
}
