namespace GIFBotBlazor.Client.Utility
{
   /// <summary>
   /// Client settings read from wwwroot/appsettings*.json at start.
   /// </summary>
   public class ClientAppData
   {
      public string StreamlabsApiRoot { get; set; }
   }
}
