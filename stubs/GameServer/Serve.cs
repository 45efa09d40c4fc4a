#:project ../Stubs.csproj
// Starts the stand-in game server by hand (not part of Stubs.csproj):
//   dotnet run stubs/GameServer/Serve.cs [httpPort tcpPort]
// Ports default to 0, a free one each.
GameServer.StubServer server = new GameServer.StubServer();
server.Start(args.Length > 0 ? int.Parse(args[0]) : 0, args.Length > 1 ? int.Parse(args[1]) : 0);
System.Console.WriteLine("HTTP " + server.Url);
System.Console.WriteLine("TCP 127.0.0.1:" + server.TcpPort);
System.Console.WriteLine("Press Enter to stop.");
System.Console.ReadLine();
server.Stop();
