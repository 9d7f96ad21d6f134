/*
 * Describes a line-ending style by name and characters: "UNIX" maps to "\n" and "DOS" to "\r\n".
 */
namespace Cynobex
{
    public class FooLineFormat : IFooLineFormat
    {
        public FooLineFormat(string FormatName)
        {
            // Any other name leaves both Name and Code null.
            switch (FormatName)
            {
                case "UNIX":
                    this.Code = "\n";
                    this.Name = "UNIX";
                    break;
                case "DOS":
                    this.Code = "\r\n";
                    this.Name = "DOS";
                    break;
            }
        }

        public string Name { get; set; }
        public string Code { get; set; }
    }

    public interface IFooLineFormat
    {
        string Name { get; set; }
        string Code { get; set; }
    }
}
