/*
 * Plain model carrying a single name string, with no logic.
 */
namespace SyroRa.Models.AttributesModels
{
    public class AslModel
    {
        public string AslName { get; set; }
    }
}
