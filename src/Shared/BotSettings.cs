/*
 * Setup state sent through the hub as JSON: the Streamlabs token and the setup step, which
 * defaults to NotStarted.
 */
namespace GIFBotBlazor.Shared
{
   public class BotSettings
   {
      public string StreamlabsOauthToken { get; set; } = string.Empty;

      public SetupStep CurrentSetupStep { get; set; }
   }

   public enum SetupStep
   {
      NotStarted,
      StreamlabsFinished
   }
}
