// Stand-in for the bot's own server: the endpoints the client calls, over state loaded from data.json.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging;

namespace GIFBotBlazor.Server
{
   public static class ServerApp
   {
      /// <summary>
      /// Settings: DataFile (default data.json beside the program), MediaFolder (default media/ in
      /// the working folder), and ASP.NET's own (urls, environment).
      /// </summary>
      public static WebApplication Build(string[] args)
      {
         WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
         ServerState state = ServerState.Load(builder.Configuration["DataFile"] ?? Path.Combine(AppContext.BaseDirectory, "data.json"));
         state.MediaFolder = Path.GetFullPath(builder.Configuration["MediaFolder"] ?? "media");
         Directory.CreateDirectory(state.MediaFolder);
         builder.Services.AddSingleton(state);
         builder.Services.AddSignalR();

         WebApplication app = builder.Build();
         app.UseBlazorFrameworkFiles();
         app.UseStaticFiles();
         app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(state.MediaFolder), RequestPath = "/media" });
         app.MapHub<GIFBotHub>("/gifbothub");
         app.MapPost("/upload/animation", UploadAnimation);
         app.MapGet("/utility/updatevisual", (int visualType, int top, int left, double scalar, bool updateclient, ILogger<ServerState> logger) =>
         {
            state.VisualPlacements[visualType] = new VisualPlacement(top, left, scalar);
            logger.LogInformation("Visual {VisualType} placed at top {Top}, left {Left} (scalar {Scalar}, update client {UpdateClient})", visualType, top, left, scalar, updateclient);
         });
         // Streamlabs's token endpoint (OAuth sign-in) is not rebuilt: a token is made from the code.
         app.MapPost("/streamlabs/token", (string code) => string.IsNullOrEmpty(code)
            ? Results.BadRequest()
            : Results.Json(new { access_token = $"streamlabs-token-{code}" }));
         app.MapFallbackToFile("index.html");
         return app;
      }

      /// <summary>
      /// Stores the file sent in Radzen's "file" field in the media folder and answers with its
      /// stored name.
      /// </summary>
      private static async Task<IResult> UploadAnimation(HttpRequest request, ServerState state, ILogger<ServerState> logger)
      {
         IFormFile file = (await request.ReadFormAsync()).Files.GetFile("file");
         if (file is null)
         {
            return Results.BadRequest();
         }

         string name = Path.GetFileName(file.FileName);
         using (FileStream stream = File.Create(Path.Combine(state.MediaFolder, name)))
         {
            await file.CopyToAsync(stream);
         }

         logger.LogInformation("Stored {Name} ({Length} bytes)", name, file.Length);
         return Results.Json(new { name });
      }
   }
}
