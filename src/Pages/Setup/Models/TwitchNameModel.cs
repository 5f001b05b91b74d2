/*
 * Holds a single Name string with no checks on its content.
 */
namespace GIFBotBlazor.Client.Pages.Setup.Models
{
   public class TwitchNameModel
   {
      public string Name { get; set; }
   }
}
