// Stand-in for the bot's own server: its state, in memory, loaded from a JSON data file.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using GIFBotBlazor.Shared.Models.Animation;

namespace GIFBotBlazor.Server
{
   public record VisualPlacement(int Top, int Left, double Scalar);

   public class ServerState
   {
      public JsonNode BotSettings { get; set; }

      public Dictionary<string, List<AnimationData>> Categories { get; set; } = new Dictionary<string, List<AnimationData>>();

      public List<string> UserGroupNames { get; set; } = new List<string>();

      public Dictionary<int, VisualPlacement> VisualPlacements { get; } = new Dictionary<int, VisualPlacement>();

      public string MediaFolder { get; set; }

      public static ServerState Load(string file)
      {
         return JsonSerializer.Deserialize<ServerState>(File.ReadAllText(file));
      }
   }
}
