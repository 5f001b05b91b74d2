// Stand-in for the bot's own server, which is not in this repository: it serves the built client on
// http://localhost:5000 and answers the client's hub and endpoints from memory.
GIFBotBlazor.Server.ServerApp.Build(args).Run();
