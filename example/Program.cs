// NG's example: exchanges a login code and a phone code at the server given (the WeChat stand-in
// in stubs/WeixinStub, see the README) and prints the openid and the phone number.
// Usage: dotnet run --project example -- <server address> <login code> <phone code>
using System;
using NG;

if (args.Length != 3)
{
    Console.WriteLine("usage: <server address> <login code> <phone code>");
    return 1;
}
MiniApp.ApiHost = args[0];
Console.WriteLine("openid: " + args[1].GetMiniUserOpenId());
Console.WriteLine("phone number: " + args[2].GetMiniUserPhoneNumber());
return 0;
