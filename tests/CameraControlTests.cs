namespace PridaTro.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Xunit;


    /// <summary>
    /// The control's dispatch interface GUID with a DispId the control does not have.
    /// </summary>
    [ComImport]
    [Guid("897E106C-7908-4ED0-B1A8-E362EDE5B755")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _UnknownMember {
        [DispId(999)]
        short Missing();
    }

    public class CameraControlTests : IDisposable {
        readonly DVM_IPCam2 control = new DVM_IPCam2("localhost", 80);
        readonly _DDVM_IPCam2 cam;
        readonly string dir = Directory.CreateTempSubdirectory().FullName;

        public CameraControlTests() {
            cam = control.QueryInterface<_DDVM_IPCam2>();
        }

        public void Dispose() => Directory.Delete(dir, true);

        short View(string user = "admin", string pwd = "") => cam.MonitorConnect("localhost", 80, user, pwd);

        short Manage(string user = "admin", string pwd = "") => cam.ManagementConnect("localhost", 80, user, pwd);

        [Fact]
        public void CastReachesControlByDispId() {
            Assert.Equal(-1, cam.MonitorDisconnect());
            Assert.Throws<InvalidCastException>(() => control.QueryInterface<IDisposable>());
            var e = Assert.Throws<COMException>(() => control.QueryInterface<_UnknownMember>().Missing());
            Assert.Equal(unchecked((int)0x80020003), e.ErrorCode);
        }

        [Fact]
        public void ViewingSession() {
            Assert.Equal(-1, View(pwd: "wrong"));
            Assert.Equal(-1, cam.MonitorConnect("localhost", 81, "admin", ""));
            Assert.Equal(0, View());
            Assert.Equal(0, cam.MonitorDisconnect());
            Assert.Equal(-1, cam.MonitorDisconnect());
        }

        [Fact]
        public void LiveVideoAndAudio() {
            Assert.Equal(-1, cam.PlayVideo());
            View();
            Assert.Equal(0, cam.PlayVideo());
            Assert.Equal(0, cam.PlayAudio());
            Assert.Equal(0, cam.StopAudio());
            Assert.Equal(-1, cam.StopAudio());
            cam.MonitorDisconnect();
            Assert.Equal(-1, cam.StopVideo());
        }

        [Fact]
        public void Talk() {
            Assert.Equal(-1, cam.StartTalk());
            View();
            Assert.Equal(0, cam.StartTalk());
            Assert.Equal(0, cam.StopTalk());
            Assert.Equal(-1, cam.StopTalk());
        }

        [Fact]
        public void Snapshots() {
            string photo = Path.Combine(dir, "a.bmp");
            View();
            Assert.Equal(-1, cam.Photo2(photo));
            cam.PlayVideo();
            control.FolderDialogAnswer = dir;
            cam.SetRecordPath();
            Assert.Equal(0, cam.Photo2(photo));
            Assert.Equal(0, cam.Photo());
            Assert.All(Directory.GetFiles(dir), f => Assert.Equal("BM", File.ReadAllText(f).Substring(0, 2)));
            Assert.Equal(2, Directory.GetFiles(dir).Length);
        }

        [Fact]
        public void RecordingAndFolders() {
            Assert.Equal(Directory.GetCurrentDirectory(), cam.GetRecordPath());
            control.FolderDialogAnswer = Path.Combine(dir, "none");
            Assert.Equal(-1, cam.SetAlarmRecordPath());
            control.FolderDialogAnswer = dir;
            Assert.Equal(0, cam.SetRecordPath());
            Assert.Equal(0, cam.SetAlarmRecordPath());
            Assert.Equal(dir, cam.GetAlarmRecordPath());
            View();
            Assert.Equal(-1, cam.StartRecord());
            cam.PlayVideo();
            Assert.Equal(0, cam.StartRecord2(Path.Combine(dir, "a.avi")));
            Assert.Equal(-1, cam.StartRecord3());
            Assert.Equal(0, cam.StopRecord());
            Assert.Equal(-1, cam.StopRecord());
            Assert.Equal(0, cam.StartRecord3());
            Assert.Equal(2, Directory.GetFiles(dir, "*.avi").Length);
        }

        [Fact]
        public void PanTiltFocusAndCommandBytes() {
            Assert.Equal(-1, cam.DecoderControl(0));
            cam.SetFocus(5);
            View();
            cam.DecoderControl(2);
            cam.DecoderControl(0);
            Assert.Equal(new short[] { 2, 0 }, control.Camera.DecoderCodes);
            Assert.Equal(0, control.Camera.Focus);
            cam.SetFocus(5);
            Assert.Equal(5, control.Camera.Focus);
            Assert.Equal(-1, cam.SetSelfDecoderCommandByte(1, 2, 256));
            Assert.Equal(0, cam.SetSelfDecoderCommandByte(1, 2, 0x81));
            Assert.Equal(0x81, cam.GetSelfDecoderCommandByte(1, 2));
            Assert.Equal(0, cam.GetSelfDecoderCommandByte(2, 1));
        }

        [Fact]
        public void SerialPassthrough() {
            Assert.Equal(-1, cam.SetCommDataByte(-1, 1));
            Assert.Equal(-1, cam.SetCommDataByte(0, 256));
            Assert.Equal(0, cam.SetCommDataByte(2, 0xFF));
            Assert.Equal(-1, cam.WriteCommData(9600));
            View();
            Assert.Equal(-1, cam.WriteCommData(0));
            Assert.Equal(0, cam.WriteCommData(9600));
            Assert.Equal(-1, cam.WriteCommData(9600));
            var write = Assert.Single(control.Camera.SerialWrites);
            Assert.Equal(9600, write.Baud);
            Assert.Equal(new byte[] { 0, 0, 0xFF }, write.Bytes);
        }

        [Fact]
        public void MotionArea() {
            View();
            Assert.Equal(-1, cam.StartSetMotionRect());
            cam.PlayVideo();
            Assert.Equal(0, cam.StartSetMotionRect());
            Assert.Equal(0, cam.StopSetMotionRect());
            Assert.Equal(-1, cam.StopSetMotionRect());
        }

        [Fact]
        public void ManagementSession() {
            Assert.Equal(-1, cam.ManagementConnect("otherhost", 80, "admin", ""));
            Assert.Equal(0, Manage());
            Assert.Equal(0, cam.ManagementDisconnect());
            Assert.Equal(-1, cam.ManagementDisconnect());
        }

        [Fact]
        public void UserAccounts() {
            Assert.Equal(-1, cam.GetManagementParams());
            Manage();
            Assert.Equal(0, cam.GetManagementParams());
            Assert.Equal(("admin", 2), (cam.GetUserName(0), cam.GetUserPri(0)));
            cam.SetUserName(1, "op");
            cam.SetUserPwd(1, "pw");
            Assert.Equal(-1, cam.SetUserPri(1, 3));
            Assert.Equal(0, cam.SetUserPri(1, 1));
            Assert.Equal(-1, cam.SetUserName(8, "x"));
            Assert.Equal(("", -1), (cam.GetUserPwd(8), cam.GetUserPri(-1)));
            Assert.Equal(-1, View("op", "pw"));
            Assert.Equal(0, cam.SetManagementParams());
            Assert.Equal(0, View("op", "pw"));
            Assert.Equal(-1, Manage("op", "pw"));
        }

        [Fact]
        public void LinkedDevices() {
            Assert.Equal(-1, cam.GetOtherDevicesParams());
            Manage();
            cam.SetOtherDeviceMsid(7, "m7");
            cam.SetOtherDeviceAlias(7, "door");
            cam.SetOtherDeviceHost(7, "cam7");
            cam.SetOtherDevicePort(7, unchecked((short)40000));
            cam.SetOtherDeviceUser(7, "u");
            cam.SetOtherDevicePwd(7, "p");
            cam.SetOtherDeviceMode(7, 1);
            Assert.Equal(0, cam.SetOtherDevicesParams());
            cam.SetOtherDeviceAlias(7, "changed");
            Assert.Equal(0, cam.GetOtherDevicesParams());
            Assert.Equal(new[] { "m7", "door", "cam7", "u", "p" }, new[] {
                cam.GetOtherDeviceMsid(7), cam.GetOtherDeviceAlias(7), cam.GetOtherDeviceHost(7), cam.GetOtherDeviceUser(7), cam.GetOtherDevicePwd(7) });
            Assert.Equal((unchecked((short)40000), (short)1), (cam.GetOtherDevicePort(7), cam.GetOtherDeviceMode(7)));
            Assert.Equal(-1, cam.SetOtherDeviceHost(8, "x"));
            Assert.Equal((-1, ""), (cam.GetOtherDevicePort(8), cam.GetOtherDeviceMsid(-1)));
        }

        [Fact]
        public void AlarmSchedule() {
            Assert.Equal(0, cam.SetSchedule(6, 23, 3, true));
            Assert.True(cam.GetSchedule(6, 23, 3));
            Assert.False(cam.GetSchedule(6, 23, 2));
            Assert.Equal(-1, cam.SetSchedule(0, 0, 4, true));
            Assert.False(cam.GetSchedule(7, 0, 0));
        }

        [Fact]
        public void SettingsPages() {
            Func<short>[] pages = { cam.GetNet2Params, cam.SetNet2Params, cam.GetMail2Params, cam.SetMail2Params, cam.GetWLanParams,
                cam.SetWLanParams, cam.GetFtp2Params, cam.SetFtp2Params, cam.GetDatetimeParams, cam.SetDatetimeParams };
            Assert.All(pages, page => Assert.Equal(-1, page()));
            Manage();
            Assert.All(pages, page => Assert.Equal(0, page()));
        }

        [Fact]
        public void DdnsAndUpnpStatus() {
            Assert.Equal(-1, cam.RestartDynDns());
            Assert.Equal((-1, -1), (cam.GetDDNSStatus(), cam.GetUPNPStatus()));
            Manage();
            Assert.Equal(0, cam.GetDDNSStatus());
            Assert.Equal(0, cam.RestartDynDns());
            Assert.Equal((1, 0), (cam.GetDDNSStatus(), cam.GetUPNPStatus()));
        }

        [Fact]
        public void Maintenance() {
            Assert.Equal(-1, cam.RebootCamera());
            View();
            Manage();
            Assert.Equal(0, cam.RebootCamera());
            Assert.Equal((-1, -1), (cam.MonitorDisconnect(), cam.ManagementDisconnect()));
            Manage();
            control.FileDialogAnswer = Path.Combine(dir, "none.bin");
            Assert.Equal(-1, cam.UpgradeSysWare());
            control.FileDialogAnswer = Path.Combine(dir, "app.bin");
            File.WriteAllBytes(control.FileDialogAnswer, new byte[1]);
            Assert.Equal(0, cam.UpgradeAppWare());
            Assert.Equal(-1, cam.ManagementDisconnect());
            Manage();
            cam.GetManagementParams();
            cam.SetUserPwd(0, "new");
            cam.SetManagementParams();
            Assert.Equal(0, cam.SetDefaultConfig());
            Assert.Equal(0, Manage());
        }

        [Fact]
        public void CameraSearchNeedsNoSession() {
            Assert.Equal(0, cam.SearchCameras());
        }
    }
}
