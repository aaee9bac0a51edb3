namespace PridaTro
{
    using System;
    using System.IO;


    /// <summary>
    /// dotnet run --project example -- [host] [port] [user] [password]: casts the control to
    /// _DDVM_IPCam2 and prints each call with its result.
    /// </summary>
    public static class Program {
        public static int Main(string[] args) {
            string host = args.Length > 0 ? args[0] : "localhost";
            short port = args.Length > 1 ? short.Parse(args[1]) : (short)80;
            string user = args.Length > 2 ? args[2] : "admin";
            string pwd = args.Length > 3 ? args[3] : "";

            // On Windows the control is the camera's ActiveX control; here it is the stand-in.
            _DDVM_IPCam2 cam = new DVM_IPCam2("localhost", 80).QueryInterface<_DDVM_IPCam2>();
            short connected = cam.MonitorConnect(host, port, user, pwd);
            Console.WriteLine($"MonitorConnect({host}, {port}, {user}, ***) = {connected}");
            if (connected != 0) {
                Console.WriteLine("The camera refused the connection.");
                return 1;
            }
            Console.WriteLine($"PlayVideo() = {cam.PlayVideo()}");
            string photo = Path.Combine(Path.GetTempPath(), "snapshot.bmp");
            Console.WriteLine($"Photo2({photo}) = {cam.Photo2(photo)}");
            string video = Path.Combine(Path.GetTempPath(), "record.avi");
            Console.WriteLine($"StartRecord2({video}) = {cam.StartRecord2(video)}");
            Console.WriteLine($"StopRecord() = {cam.StopRecord()}");
            Console.WriteLine($"DecoderControl(0) = {cam.DecoderControl(0)}");
            Console.WriteLine($"ManagementConnect({host}, {port}, {user}, ***) = {cam.ManagementConnect(host, port, user, pwd)}");
            Console.WriteLine($"GetManagementParams() = {cam.GetManagementParams()}");
            for (short i = 0; i < 8; i++)
                if (cam.GetUserName(i) != "") Console.WriteLine($"  account {i}: {cam.GetUserName(i)}, privilege {cam.GetUserPri(i)}");
            Console.WriteLine($"SetSchedule(0, 8, 0, true) = {cam.SetSchedule(0, 8, 0, true)}");
            Console.WriteLine($"GetSchedule(0, 8, 0) = {cam.GetSchedule(0, 8, 0)}");
            Console.WriteLine($"ManagementDisconnect() = {cam.ManagementDisconnect()}");
            Console.WriteLine($"MonitorDisconnect() = {cam.MonitorDisconnect()}");
            return 0;
        }
    }
}
