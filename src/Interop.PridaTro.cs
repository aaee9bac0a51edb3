/*
 * Declares a late-bound COM dispatch interface through which managed code drives a camera control:
 * it opens monitor and management sessions, starts and stops video, audio, talk and recording,
 * takes snapshots, and reads or writes device settings. Each call is routed through IDispatch by
 * the DispId on its member, so the runtime finds the target by number, not by name or by position
 * in the declaration. Most members return a short status whose meanings are defined by the COM
 * object, not here. Indexed getters and setters address one entry at a time. The Get*Params and
 * Set*Params calls take no arguments, so no setting value crosses this interface as a parameter of
 * those calls.
 */
namespace PridaTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with InterfaceIsIDispatch makes the runtime treat this type as a dispinterface. A
    /// cast from the COM object to this type succeeds only if the object answers QueryInterface for
    /// this GUID, and each method call becomes IDispatch::Invoke with the member's DispId. FHidden
    /// keeps the type out of type-library browsers, and FDispatchable marks it as callable through
    /// IDispatch.
    /// </summary>
    [ComImport]
    [Guid("897E106C-7908-4ED0-B1A8-E362EDE5B755")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DDVM_IPCam2 {
        /// <summary>
        /// Host, User and Pwd are sent as BSTRs, and a null string is sent as a null BSTR. Port is
        /// a signed 16-bit value, so a port above 32767 must be passed as its unchecked cast: for
        /// example, (short)50000 gives -15536, which has the same bit pattern.
        /// </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short MonitorConnect([MarshalAs(UnmanagedType.BStr)] string Host, short Port, [MarshalAs(UnmanagedType.BStr)] string User, [MarshalAs(UnmanagedType.BStr)] string Pwd);
        
        [DispId(104)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short MonitorDisconnect();
        
        /// <summary>
        /// Uses the same argument marshaling and port range rule as MonitorConnect, but it has its
        /// own DispId and its own disconnect call, separate from the monitor pair.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short ManagementConnect([MarshalAs(UnmanagedType.BStr)] string Host, short Port, [MarshalAs(UnmanagedType.BStr)] string User, [MarshalAs(UnmanagedType.BStr)] string Pwd);
        
        [DispId(106)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short ManagementDisconnect();
        
        [DispId(107)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short PlayVideo();
        
        [DispId(108)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short StopVideo();
        
        [DispId(109)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short PlayAudio();
        
        [DispId(110)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short StopAudio();
        
        [DispId(111)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short StartRecord();
        
        [DispId(112)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short StopRecord();
        
        [DispId(113)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short Photo();
        
        /// <summary>
        /// Code is passed through unchanged as a 16-bit value; the control decides which codes are
        /// accepted and what each one does.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short DecoderControl(short Code);
        
        [DispId(115)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short UpgradeSysWare();
        
        [DispId(116)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short UpgradeAppWare();
        
        [DispId(117)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short RebootCamera();
        
        [DispId(118)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetDefaultConfig();
        
        [DispId(119)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetManagementParams();
        
        [DispId(120)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetManagementParams();
        
        /// <summary>
        /// The marshaler converts the returned BSTR to a managed string and then frees the native
        /// copy. Nothing on the managed side checks Index before the call.
        /// </summary>
        [DispId(121)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserName(short Index);
        
        [DispId(122)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserPwd(short Index);
        
        [DispId(123)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetUserPri(short Index);
        
        [DispId(124)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetUserPri(short Index, short Pri);
        
        [DispId(125)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetUserName(short Index, [MarshalAs(UnmanagedType.BStr)] string UserName);
        
        [DispId(126)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetUserPwd(short Index, [MarshalAs(UnmanagedType.BStr)] string UserPwd);
        
        /// <summary>
        /// Command and ByteNumber together address a single byte, so reading a whole command takes
        /// one call per ByteNumber. The byte comes back widened to short.
        /// </summary>
        [DispId(127)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetSelfDecoderCommandByte(short Command, short ByteNumber);
        
        [DispId(128)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetSelfDecoderCommandByte(short Command, short ByteNumber, short ByteValue);
        
        /// <summary>
        /// Dispatch binds by DispId, so swapping these two declarations changes nothing. Swapping
        /// their DispId numbers would make each call invoke the other member.
        /// </summary>
        [DispId(129)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short StopSetMotionRect();
        
        [DispId(130)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short StartSetMotionRect();
        
        /// <summary>
        /// Bytes are staged one call at a time and carried as short, so values outside 0 to 255 are
        /// not rejected on this side.
        /// </summary>
        [DispId(131)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetCommDataByte(short ByteNumber, short ByteValue);
        
        /// <summary>
        /// Baud is an int, unlike the short parameters around it, so a rate such as 115200, which
        /// exceeds 32767, fits without a cast.
        /// </summary>
        [DispId(132)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short WriteCommData(int Baud);
        
        /// <summary>
        /// Photo2 and StartRecord2 differ from Photo and StartRecord only by an explicit Path
        /// argument, which is marshaled as a BSTR.
        /// </summary>
        [DispId(133)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short Photo2([MarshalAs(UnmanagedType.BStr)] string Path);
        
        [DispId(134)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short StartRecord2([MarshalAs(UnmanagedType.BStr)] string Path);
        
        [DispId(135)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetNet2Params();
        
        [DispId(136)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetNet2Params();
        
        [DispId(137)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short RestartDynDns();
        
        [DispId(138)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetDDNSStatus();
        
        /// <summary>
        /// SetFocus is the only member declared void, so it returns no status to check. Its
        /// parameter is an int rather than a short.
        /// </summary>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetFocus(int Focus);
        
        [DispId(140)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SearchCameras();
        
        [DispId(141)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetMail2Params();
        
        [DispId(142)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetMail2Params();
        
        [DispId(143)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetWLanParams();
        
        [DispId(144)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetWLanParams();
        
        [DispId(145)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetFtp2Params();
        
        [DispId(146)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetFtp2Params();
        
        [DispId(147)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetDatetimeParams();
        
        [DispId(148)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetDatetimeParams();
        
        [DispId(149)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetUPNPStatus();
        
        /// <summary>
        /// The OtherDevice accessors all share one Index across msid, alias, host, port, user,
        /// password and mode, so one entry is edited field by field with the same Index.
        /// </summary>
        [DispId(150)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOtherDeviceMsid(short Index);
        
        [DispId(151)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetOtherDeviceMsid(short Index, [MarshalAs(UnmanagedType.BStr)] string msid);
        
        [DispId(152)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOtherDeviceAlias(short Index);
        
        [DispId(153)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetOtherDeviceAlias(short Index, [MarshalAs(UnmanagedType.BStr)] string Alias);
        
        [DispId(154)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOtherDeviceHost(short Index);
        
        [DispId(155)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetOtherDeviceHost(short Index, [MarshalAs(UnmanagedType.BStr)] string Host);
        
        /// <summary>
        /// The port comes back as a signed short, so a value above 32767 reads as negative. Casting
        /// the result to ushort recovers it: for example, -15536 becomes 50000.
        /// </summary>
        [DispId(156)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetOtherDevicePort(short Index);
        
        [DispId(157)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetOtherDevicePort(short Index, short Port);
        
        [DispId(158)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOtherDeviceUser(short Index);
        
        [DispId(159)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetOtherDeviceUser(short Index, [MarshalAs(UnmanagedType.BStr)] string User);
        
        [DispId(160)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOtherDevicePwd(short Index);
        
        [DispId(161)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetOtherDevicePwd(short Index, [MarshalAs(UnmanagedType.BStr)] string Pwd);
        
        [DispId(162)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetOtherDeviceMode(short Index);
        
        [DispId(163)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetOtherDeviceMode(short Index, short mode);
        
        [DispId(164)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetOtherDevicesParams();
        
        [DispId(165)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetOtherDevicesParams();
        
        [DispId(166)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short StartTalk();
        
        [DispId(167)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short StopTalk();
        
        /// <summary>
        /// The record paths are read back as strings, but SetRecordPath and SetAlarmRecordPath take
        /// no argument, so a path is never supplied through this interface.
        /// </summary>
        [DispId(168)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRecordPath();
        
        [DispId(169)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAlarmRecordPath();
        
        [DispId(170)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short StartRecord3();
        
        [DispId(171)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetRecordPath();
        
        [DispId(172)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetAlarmRecordPath();
        
        /// <summary>
        /// Over IDispatch the bool result travels as a VARIANT_BOOL, and the marshaler converts it
        /// to bool. The day, hour and quarter values together select one schedule entry; no range
        /// is checked here.
        /// </summary>
        [DispId(173)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool GetSchedule(short day, short hour, short quarter);
        
        /// <summary>
        /// Takes the same day, hour and quarter triple as GetSchedule plus the armed flag, and
        /// reports a short status rather than a bool.
        /// </summary>
        [DispId(174)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short SetSchedule(short day, short hour, short quarter, bool armed);
    }
}
