internal partial class Module1
{
	/// <summary>
	/// Returns true when either ywq(device) or IsDeviceUnavailable(device) reports true, and false
	/// only when both are false. The int-to-byte step only turns the 0/1 choice into a bool.
	/// </summary>
	internal static unsafe bool IsDeviceAvailable(JukeboxDevice* device)
	{
		int result2;
		// Short-circuit order: when ywq is true, IsDeviceUnavailable, and so zrk and zrj, is never
		// called for this device.
		if (!ywq(device) && !IsDeviceUnavailable(device))
		{
			result2 = 0;
		}
		else
		{
			result2 = 1;
		}
		return (byte)result2 != 0;
	}
	/// <summary>
	/// True when zrk or zrj holds for the device. GetJukeboxDeviceType maps these same two checks
	/// to the Transport and Combination flags.
	/// </summary>
	internal static unsafe bool IsDeviceUnavailable(JukeboxDevice* device)
	{
		int result2;
		if (!zrk(device) && !zrj(device))
		{
			result2 = 0;
		}
		else
		{
			result2 = 1;
		}
		return (byte)result2 != 0;
	}
	/// <summary>
	/// A string counts as empty only when xil returns exactly 0. Any other return value, including
	/// a negative one, makes it non-empty.
	/// </summary>
	internal static unsafe bool IsEmptyNativeString(NativeString* @string)
	{
		return (byte)((xil(@string) == 0) ? 1 : 0) != 0;
	}
	/// <summary>
	/// Hands the address of trk to _atexit_m, so trk runs during managed shutdown. Calling this
	/// more than once registers trk again each time.
	/// </summary>
	internal static unsafe void RegisterExitHandler()
	{
		_atexit_m((delegate*<void>)(&trk));
	}
	/// <summary>
	/// Only the first 32-bit field is set, to 0. The caller's buffer must already be large enough,
	/// because nothing else in it is touched.
	/// </summary>
	internal unsafe static ArchiveMediaCache* InitArchiveMediaCache(ArchiveMediaCache* result)
	{
		*(int*)result = 0;
		return result;
	}
	internal unsafe static void ReleaseArchiveMediaCache(ArchiveMediaCache* cache)
	{
	}
	internal unsafe static void SetArchiveMediaId(ArchiveMediaCache* cache, uint archiveId)
	{
		// The id is written only when it differs from the stored one. Setting the same id twice
		// leaves memory unchanged.
		if (*(int*)cache != (int)archiveId)
		{
			*(int*)cache = (int)archiveId;
		}
	}
	/// <summary>
	/// Stores the handler pointer as the first 64-bit field and returns the same block so calls can
	/// be chained. The mapper does not copy the handler or take ownership of it.
	/// </summary>
	internal unsafe static ArchivePolicyMapper* SetArchivePolicyHandler(ArchivePolicyMapper* result, IPolicyHandler* policyHandler)
	{
		*(long*)result = policyHandler;
		return result;
	}
	/// <summary>
	/// Returns null rather than an empty managed string when xhu reports true. Otherwise it copies
	/// the characters from xfm into a new managed string.
	/// </summary>
	internal unsafe static string ToManagedString(NativeString* @string)
	{
		string result = null;
		if (!xhu(@string))
		{
			result = new string(xfm(@string));
		}
		return result;
	}
	/// <summary>
	/// Builds a flags value by OR-ing one DeviceType flag per probe that reports true. For example,
	/// zrj and ybo true with all others false gives Combination | Autochanger.
	/// </summary>
	internal unsafe static DeviceType GetJukeboxDeviceType(JukeboxDevice* device)
	{
		DeviceType result = DeviceType.None;
		DeviceType result2;
		// Combination is the starting value when zrj holds, and None otherwise. Every later probe
		// only adds bits.
		if (!zrj(device))
		{
			result2 = result;
		}
		else
		{
			result2 = DeviceType.Combination;
		}
		result = result2;
		// The return value of zri is not used. The call is kept in sequence between the zrj and
		// ybo probes.
		zri(device);
		if (ybo(device))
		{
			result |= DeviceType.Autochanger;
		}
		if (zrh(device))
		{
			result |= DeviceType.StorageArray;
		}
		if (zrg(device))
		{
			result |= DeviceType.BluSafe;
		}
		if (xzf(device))
		{
			result |= DeviceType.Description;
		}
		if (ybn(device))
		{
			result |= DeviceType.MediaArray;
		}
		if (zrf(device))
		{
			result |= DeviceType.MediaIdentification;
		}
		if (ywq(device))
		{
			result |= DeviceType.ControlBoard;
		}
		if (zrk(device))
		{
			result |= DeviceType.Transport;
		}
		if (aahw(device))
		{
			result |= DeviceType.DaqMeter;
		}
		return result;
	}
	/// <summary>
	/// Translates a native media-type bit mask into MediaBaseType flags, one bit at a time. For
	/// example, 0x21 gives CD | DVDR and 0 gives None.
	/// </summary>
	internal static MediaBaseType ToMediaBaseType(uint mediaType)
	{
		MediaBaseType result = MediaBaseType.None;
		MediaBaseType result2;
		// Bit 0x1 decides the starting value, CD or None. The remaining checks OR onto that start.
		if ((mediaType & 1) == 0)
		{
			result2 = result;
		}
		else
		{
			result2 = MediaBaseType.CD;
		}
		result = result2;
		if ((mediaType & 2u) != 0)
		{
			result |= MediaBaseType.CDR;
		}
		if ((mediaType & 4u) != 0)
		{
			result |= MediaBaseType.CDRW;
		}
		if ((mediaType & 8u) != 0)
		{
			result |= MediaBaseType.CDROM;
		}
		if ((mediaType & 0x10) != 0)
		{
			result |= MediaBaseType.DVD;
		}
		if ((mediaType & 0x20) != 0)
		{
			result |= MediaBaseType.DVDR;
		}
		if ((mediaType & 0x40) != 0)
		{
			result |= MediaBaseType.DVDRW;
		}
		if ((mediaType & 0x80) != 0)
		{
			result |= MediaBaseType.DVDROM;
		}
		if ((mediaType & 0x100) != 0)
		{
			result |= MediaBaseType.DVDRAM;
		}
		if ((mediaType & 0x200) != 0)
		{
			result |= MediaBaseType.DVDDL;
		}
		if ((mediaType & 0x400) != 0)
		{
			result |= MediaBaseType.DVDDLR;
		}
		if ((mediaType & 0x800) != 0)
		{
			result |= MediaBaseType.DVDDLRW;
		}
		if ((mediaType & 0x1000) != 0)
		{
			result |= MediaBaseType.DVDDLROM;
		}
		if ((mediaType & 0x2000) != 0)
		{
			result |= MediaBaseType.DVDDLRAM;
		}
		if ((mediaType & 0x4000) != 0)
		{
			result |= MediaBaseType.HDDVDROM;
		}
		// Bit 0x10000, and bits 0x80000 through 0x8000000, have no mapping. They are dropped
		// without any error.
		if ((mediaType & 0x8000) != 0)
		{
			result |= MediaBaseType.BD;
		}
		if ((mediaType & 0x20000) != 0)
		{
			result |= MediaBaseType.BDR;
		}
		if ((mediaType & 0x40000) != 0)
		{
			result |= MediaBaseType.BDRE;
		}
		if ((mediaType & 0x10000000) != 0)
		{
			result |= MediaBaseType.BDROM;
		}
		if ((mediaType & 0x20000000) != 0)
		{
			result |= MediaBaseType.BDDL;
		}
		if ((mediaType & 0x40000000u) != 0)
		{
			result |= MediaBaseType.BDDLR;
		}
		if ((mediaType & 0x80000000u) != 0)
		{
			result |= MediaBaseType.BDDLRE;
		}
		return result;
	}
	/// <summary>
	/// Only Error, Warning and Debug have counterparts. Any other input value returns Error, the
	/// initial value.
	/// </summary>
	internal static LogLevel ToCtrlsLogLevel(PipeShared.LogLevel logLevel)
	{
		LogLevel result = LogLevel.Error;
		switch (logLevel)
		{
		case PipeShared.LogLevel.Error:
			result = LogLevel.Error;
			break;
		case PipeShared.LogLevel.Warning:
			result = LogLevel.Warning;
			break;
		default:
			{
				// Reached for every value other than Error and Warning. Only Debug changes the
				// result here.
				if (logLevel != PipeShared.LogLevel.Debug)
				{
					break;
				}
				result = LogLevel.Debug;
				break;
			}
		}
		return result;
	}
	/// <summary>
	/// Zero maps to File, and so does any unknown non-zero value. Only Troubleshoot yields a
	/// different result.
	/// </summary>
	internal static LogType ToCtrlsLogType(PipeShared.LogType logType)
	{
		LogType result = LogType.File;
		if (logType != 0)
		{
			if (logType == PipeShared.LogType.Troubleshoot)
			{
				result = LogType.Troubleshoot;
			}
		}
		else
		{
			result = LogType.File;
		}
		return result;
	}
	/// <summary>
	/// Copies each field of the native schedule into a new managed Schedule through the accessor
	/// calls. Day-of-week bits go through ToDayOfWeekFlags.
	/// </summary>
	internal unsafe static Schedule ToScheduleModel(PipeShared.Schedule* schedule)
	{
		Schedule schedule2 = new Schedule();
		schedule2.Day = aabq(schedule);
		schedule2.DayOfWeek = ToDayOfWeekFlags(aabu(schedule));
		schedule2.Month = aabp(schedule);
		schedule2.Multiplier = aabr(schedule);
		// Include is the fallback, so a mode value missing from the switch below becomes an
		// Include schedule.
		ScheduleType scheduleType = ScheduleType.Include;
		switch (aabv(schedule))
		{
		case CSchedule.eScheduleMode.mode_include:
			scheduleType = ScheduleType.Include;
			break;
		case CSchedule.eScheduleMode.mode_blocked_periods:
			scheduleType = ScheduleType.Disallowed;
			break;
		case CSchedule.eScheduleMode.mode_events_and_monthly:
			scheduleType = ScheduleType.Dynamic;
			break;
		case CSchedule.eScheduleMode.mode_monthly:
			scheduleType = ScheduleType.Monthly;
			break;
		case CSchedule.eScheduleMode.mode_nth_weekday:
			scheduleType = ScheduleType.NthWeekday;
			break;
		}
		schedule2.ScheduleType = scheduleType;
		schedule2.StartHour = aabs(schedule);
		schedule2.StartMinute = aabt(schedule);
		schedule2.IsEndTimeValid = aakl(schedule);
		schedule2.WeekOfMonth = aakk(schedule);
		// End hour and minute are copied only when the end time is valid. Otherwise they keep the
		// defaults of a new Schedule, and IsEndTimeValid tells readers to ignore them.
		if (aakl(schedule))
		{
			schedule2.EndHour = aakj(schedule);
			schedule2.EndMinute = aaki(schedule);
		}
		return schedule2;
	}
	/// <summary>
	/// Unknown and Normal both map to Standalone.
	/// </summary>
	internal static StorageVaultType ToStorageVaultType(PipeShared.ArchivingMode archiveMode)
	{
		StorageVaultType result = StorageVaultType.Standalone;
		switch (archiveMode)
		{
		case PipeShared.ArchivingMode.Unknown:
		case PipeShared.ArchivingMode.Normal:
			result = StorageVaultType.Standalone;
			break;
		case PipeShared.ArchivingMode.Site:
			result = StorageVaultType.Site;
			break;
		case PipeShared.ArchivingMode.Disjunct:
			result = StorageVaultType.Disjunct;
			break;
		// Cloud has no assignment, so it returns the initial Standalone value.
		case PipeShared.ArchivingMode.Cloud:
			break;
		case PipeShared.ArchivingMode.OpenStackSwift:
			result = StorageVaultType.OpenStackSwift;
			break;
		case PipeShared.ArchivingMode.AwsS3:
			result = StorageVaultType.AwsS3;
			break;
		case PipeShared.ArchivingMode.GoogleCloud:
			result = StorageVaultType.GoogleCloud;
			break;
		}
		return result;
	}
	/// <summary>
	/// Maps each native weekday bit to the matching managed flag. For example, Monday | Friday in
	/// gives Monday | Friday out, and no bits give None.
	/// </summary>
	internal static DayOfWeek ToDayOfWeekFlags(PipeShared.DayOfWeek dayOfWeek)
	{
		DayOfWeek result = DayOfWeek.None;
		DayOfWeek result2;
		if ((dayOfWeek & PipeShared.DayOfWeek.Sunday) == 0)
		{
			result2 = result;
		}
		else
		{
			result2 = DayOfWeek.Sunday;
		}
		result = result2;
		if ((dayOfWeek & PipeShared.DayOfWeek.Monday) != 0)
		{
			result |= DayOfWeek.Monday;
		}
		if ((dayOfWeek & PipeShared.DayOfWeek.Tuesday) != 0)
		{
			result |= DayOfWeek.Tuesday;
		}
		if ((dayOfWeek & PipeShared.DayOfWeek.Wednesday) != 0)
		{
			result |= DayOfWeek.Wednesday;
		}
		if ((dayOfWeek & PipeShared.DayOfWeek.Thursday) != 0)
		{
			result |= DayOfWeek.Thursday;
		}
		if ((dayOfWeek & PipeShared.DayOfWeek.Friday) != 0)
		{
			result |= DayOfWeek.Friday;
		}
		if ((dayOfWeek & PipeShared.DayOfWeek.Saturday) != 0)
		{
			result |= DayOfWeek.Saturday;
		}
		return result;
	}
	/// <summary>
	/// Collects seven boolean settings into a bit mask, then maps only specific masks to a mode.
	/// Any combination not listed below falls back to Default.
	/// </summary>
	internal unsafe static WriteProtectionMode GetWriteProtectionMode(TAFSSettings* tafsSettings)
	{
		int num;
		WriteProtectionMode result = WriteProtectionMode.Default;
		num = 0;
		int num2;
		// aakh supplies bit 0x1, and each following probe adds one higher bit, from 0x2 up to
		// 0x40.
		if (!aakh(tafsSettings))
		{
			num2 = num;
		}
		else
		{
			num2 = 1;
		}
		num = num2;
		if (aakg(tafsSettings))
		{
			num |= 0x2;
		}
		if (aakf(tafsSettings))
		{
			num |= 0x4;
		}
		if (aake(tafsSettings))
		{
			num |= 0x8;
		}
		if (aakd(tafsSettings))
		{
			num |= 0x10;
		}
		if (aakc(tafsSettings))
		{
			num |= 0x20;
		}
		if (aakb(tafsSettings))
		{
			num |= 0x40;
		}
		// Only single-bit masks and the values 6 and 7 are matched. For example, aakg and aakf
		// alone give 0x2 | 0x4 = 6, which is Extended. aakh, aakg and aakf together give 7, which
		// is OpticonManager. A mask of 0 or 3 stays Default.
		switch (num)
		{
		case 1:
			result = WriteProtectionMode.Default;
			break;
		case 2:
			result = WriteProtectionMode.Default;
			break;
		case 4:
			result = WriteProtectionMode.Default;
			break;
		case 8:
			result = WriteProtectionMode.UploadOnly;
			break;
		case 16:
			result = WriteProtectionMode.Default;
			break;
		case 32:
			result = WriteProtectionMode.Address;
			break;
		case 64:
			result = WriteProtectionMode.TAFS;
			break;
		case 7:
			result = WriteProtectionMode.OpticonManager;
			break;
		default:
			{
				WriteProtectionMode writeProtectionMode;
				// Inside the default branch, only 6 changes the result. Any other unmatched mask
				// keeps Default.
				if (num != 6)
				{
					writeProtectionMode = result;
				}
				else
				{
					writeProtectionMode = WriteProtectionMode.Extended;
				}
				result = writeProtectionMode;
				break;
			}
		}
		return result;
	}
	/// <summary>
	/// Stores the localizer pointer as the generator's first 64-bit field. The caller keeps
	/// ownership of the localizer.
	/// </summary>
	internal unsafe static DeviceNameGenerator* InitDeviceNameGenerator(DeviceNameGenerator* result, ILocalizer* localizer)
	{
		*(long*)result = localizer;
		return result;
	}
	/// <summary>
	/// Maps the three cases to fixed codes: value 0 gives 448, SecurityViolation gives 169, and any
	/// other error gives 229.
	/// </summary>
	internal static uint GetLogStewardErrorCode(LogStewardError error)
	{
		uint result;
		if (error != 0)
		{
			int num;
			if (error == LogStewardError.SecurityViolation)
			{
				num = 169;
			}
			else
			{
				num = 229;
			}
			result = (uint)num;
		}
		else
		{
			result = 448u;
		}
		return result;
	}
	internal unsafe static MediaTypeNameGenerator* InitMediaTypeNameGenerator(MediaTypeNameGenerator* result, ILocalizer* localizer)
	{
		*(long*)result = localizer;
		return result;
	}
	/// <summary>
	/// The exporter is treated as a CLogFile for both calls. The return value reports only whether
	/// aamt succeeded.
	/// </summary>
	internal unsafe static bool ExportOverview(OverviewExporter* result)
	{
		bool result2 = true;
		// twy runs only on failure, before aams is called.
		if (!aamt((CLogFile*)result))
		{
			result2 = false;
			twy(result);
		}
		// aams runs on both paths, whether aamt succeeded or failed.
		aams((CLogFile*)result);
		return result2;
	}
	internal unsafe static void WriteOverviewSet(OverviewExporter* exporter, StdVectorSet* vset)
	{
		txa(exporter, vset);
	}
	internal unsafe static void ReleaseQuotedString(OverviewExporter.QuotedString* quotedString)
	{
		xgt((FixedRecord32_085*)quotedString);
	}
	internal unsafe static ServiceControl* InitServiceControl(ServiceControl* result, IReporter* reporter)
	{
		*(long*)result = reporter;
		return result;
	}
	/// <summary>
	/// Three steps run strictly in order and stop at the first failure. txg is called with retry
	/// enabled, then txm, and only when both succeed does txi decide the result.
	/// </summary>
	internal unsafe static bool StartService(ServiceControl* serviceControl, CWnd* pWnd)
	{
		bool result = false;
		if (txg(serviceControl, bRetry: true) && txm(serviceControl, pWnd))
		{
			result = txi(serviceControl, pWnd);
		}
		return result;
	}
	internal unsafe static bool ConfirmArchiveOperation(CWnd* pWnd, Archive* archive)
	{
		return tyd(pWnd, archive, bCreateAutoResetEvent: false);
	}
	/// <summary>
	/// Always passes 0 as the third argument of tyi and returns its value unchanged.
	/// </summary>
	internal unsafe static uint GetArchiveOperationResult(CWnd* pWnd, Archive* archive)
	{
		return tyi(pWnd, archive, 0u);
	}
	internal unsafe static void DisposeBluSafeThread(BluSafeControlThread* thread)
	{
		yby(thread);
	}
	internal unsafe static void StartRecovery(RecoveryThread* thread, CWnd* pWnd, NativeString* path, bool bExport)
	{
		tzp(thread, pWnd, path, bExport);
	}
	internal unsafe static void DisposeBackgroundWorker(BackgroundWorker* worker)
	{
		yby(worker);
	}
	/// <summary>
	/// The runner is not used. This call gives the same result as GetArchiveOperationResult for the
	/// same window and archive.
	/// </summary>
	internal unsafe static uint RunAsyncArchiveOperation(AsyncRunner* runner, Archive* archive, CWnd* pWnd)
	{
		return tyi(pWnd, archive, 0u);
	}
	/// <summary>
	/// Converts the bool from ConfirmArchiveOperation into 1 for true and 0 for false.
	/// </summary>
	internal unsafe static uint RunAsyncConfirmOperation(AsyncRunner* runner, Archive* archive, CWnd* pWnd)
	{
		return (uint)(ConfirmArchiveOperation(pWnd, archive) ? 1 : 0);
	}
	/// <summary>
	/// Looks up the child by id through xhg and passes the flag as 1 or 0. When no control is
	/// found, the call does nothing.
	/// </summary>
	internal unsafe static void EnableChildControl(CWnd* pParent, uint nID, bool bEnable)
	{
		CWnd* ptr = xhg(pParent, (int)nID);
		if (ptr != null)
		{
			xia(ptr, bEnable ? 1 : 0);
		}
	}
	internal unsafe static void EnableSheetControl(CPropertySheetBase* pSheet, uint nID, bool bEnable)
	{
		CWnd* ptr = pcl(pSheet, (int)nID);
		if (ptr != null)
		{
			xia(ptr, bEnable ? 1 : 0);
		}
	}
	/// <summary>
	/// Unlike the enable and show helpers, this one also checks the parent for null before the
	/// lookup. A missing parent or control is skipped without error.
	/// </summary>
	internal unsafe static void SetChildControlText(CWnd* pParent, uint nID, NativeString* text)
	{
		if (pParent != null)
		{
			CWnd* ptr = xhg(pParent, (int)nID);
			if (ptr != null)
			{
				xgo(ptr, xfm(text));
			}
		}
	}
	internal unsafe static void ShowChildControl(CWnd* pParent, uint nID, bool bShow)
	{
		CWnd* ptr = xhg(pParent, (int)nID);
		if (ptr != null)
		{
			int nCmdShow;
			// The flag becomes the command value passed to xij: 0 when hiding and 5 when showing.
			if (!bShow)
			{
				nCmdShow = 0;
			}
			else
			{
				nCmdShow = 5;
			}
			int nCmdShow2 = nCmdShow;
			xij(ptr, nCmdShow2);
		}
	}
	/// <summary>
	/// Same hide and show mapping as ShowChildControl, but the control is found through pcl on the
	/// property sheet.
	/// </summary>
	internal unsafe static void ShowSheetControl(CPropertySheetBase* pSheet, uint nID, bool bShow)
	{
		CWnd* ptr = pcl(pSheet, (int)nID);
		if (ptr != null)
		{
			int nCmdShow;
			if (!bShow)
			{
				nCmdShow = 0;
			}
			else
			{
				nCmdShow = 5;
			}
			int nCmdShow2 = nCmdShow;
			xij(ptr, nCmdShow2);
		}
	}
	internal unsafe static CIcon* LoadIcon(CIcon* result, uint nIDResource, int cx, int cy)
	{
		// A resource id of 0 stores a null handle and skips loading. ReleaseIcon and SetIconHandle
		// then have nothing to destroy.
		if (nIDResource == 0)
		{
			*(long*)result = 0L;
		}
		else
		{
			uca(result, nIDResource, cx, cy);
		}
		return result;
	}
	/// <summary>
	/// After DestroyIcon the stored handle is zeroed, so a second release finds 0 and does nothing.
	/// </summary>
	internal unsafe static void ReleaseIcon(CIcon* icon)
	{
		ulong num = (ulong)(*(long*)icon);
		if (num != 0)
		{
			DestroyIcon(num);
			*(long*)icon = 0L;
		}
	}
	/// <summary>
	/// Returns the stored handle without clearing it. The icon still owns the handle, and a later
	/// ReleaseIcon or SetIconHandle destroys it.
	/// </summary>
	internal unsafe static HICON__* GetIconHandle(CIcon* icon)
	{
		return *(long*)icon;
	}
	/// <summary>
	/// Destroys any handle already held before storing the new one. The icon then owns hIcon, so
	/// callers must not destroy it themselves.
	/// </summary>
	internal unsafe static void SetIconHandle(CIcon* icon, HICON__* hIcon)
	{
		ulong num = (ulong)(*(long*)icon);
		if (num != 0)
		{
			DestroyIcon(num);
			*(long*)icon = 0L;
		}
		*(long*)icon = hIcon;
	}
	/// <summary>
	/// Without a device context, the point size is returned unchanged. Otherwise the result is the
	/// negated MulDiv of the size and the GetDeviceCaps(hDC, 90) value, divided by 72. For example,
	/// with size 9 and a returned value of 96, the result is -12.
	/// </summary>
	internal unsafe static int GetFontHeightForPointSize(HDC__* hDC, int pointSize)
	{
		int result = pointSize;
		if (hDC != null)
		{
			GetDeviceCaps(hDC, 90);
			result = -MulDiv(pointSize, GetDeviceCaps(hDC, 90), 72);
		}
		return result;
	}
	internal unsafe static CRuntimeClass* GetLedControlRuntimeClass()
	{
		return aapa();
	}
	internal unsafe static AFX_MSGMAP* GetLedControlMessageMap(LedControl* control)
	{
		return ucp();
	}
	internal unsafe static CRuntimeClass* GetListBoxCtrlRuntimeClass()
	{
		return aaps();
	}
	internal unsafe static AFX_MSGMAP* GetListBoxCtrlMessageMap(CListBoxCtrl* listBox)
	{
		return udg();
	}
	/// <summary>
	/// When xhb returns -1, creation is reported as failed with -1 and zgw is skipped. Otherwise
	/// zgw is applied and 0 is returned.
	/// </summary>
	internal unsafe static int OnListBoxCreate(CListBoxCtrl* listBox, tagCREATESTRUCTW* lpCreateStruct)
	{
		if (xhb(listBox) == -1)
		{
			return -1;
		}
		zgw(listBox, 0u, 33554432u, 0u);
		return 0;
	}
	/// <summary>
	/// Returning nonzero tells the framework that the background was handled, so no default erase
	/// follows. The same holds for the other erase handlers here.
	/// </summary>
	internal unsafe static int OnListBoxEraseBackground(CListBoxCtrl* listBox, CDC* pDC)
	{
		return 1;
	}
	internal unsafe static void OnListBoxDrawItem(CListBoxCtrl* listBox, tagDRAWITEMSTRUCT* lpDrawItemStruct)
	{
	}
	internal unsafe static void OnListBoxMeasureItem(CListBoxCtrl* listBox, tagMEASUREITEMSTRUCT* lpMeasureItemStruct)
	{
	}
	internal unsafe static void OnListBoxVScroll(CListBoxCtrl* listBox, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
	{
		xhc(listBox, nSBCode, nPos, pScrollBar);
	}
	internal unsafe static void OnListBoxLButtonDown(CListBoxCtrl* listBox, uint nFlags, CPoint point)
	{
		xhb(listBox);
	}
	/// <summary>
	/// uea runs first, then the value from xhb becomes the handler's result.
	/// </summary>
	internal unsafe static int OnListBoxMouseWheel(CListBoxCtrl* listBox, uint nFlags, short zDelta, CPoint pt)
	{
		uea(listBox);
		return xhb(listBox);
	}
	internal unsafe static void OnListBoxSize(CWnd* wnd, uint nType, int cx, int cy)
	{
		xhb(wnd);
	}
	internal unsafe static void DisposeStdHandle(StdHandleList* handles)
	{
		aaqa((LayoutBlock16A23*)handles);
	}
	internal unsafe static CRuntimeClass* GetPrimaryRuntimeClass()
	{
		return aaqj();
	}
	internal unsafe static CRuntimeClass* GetSecondaryRuntimeClass()
	{
		return aaqj();
	}
	internal unsafe static CRuntimeClass* GetGenericRuntimeClass()
	{
		return xjl();
	}
	internal unsafe static AFX_MSGMAP* GetTitleBarMessageMap(TitleBar* titleBar)
	{
		return ufm();
	}
	internal unsafe static CRuntimeClass* GetTitleBarRuntimeClass()
	{
		return aapa();
	}
	internal unsafe static AFX_MSGMAP* GetLabelMessageMap(CLabel* label)
	{
		return ufz();
	}
	internal unsafe static void OnLabelDrawItem(CLabel* label, tagDRAWITEMSTRUCT* lpDIS)
	{
	}
	internal unsafe static int OnLabelEraseBackground(CLabel* label, CDC* pDC)
	{
		return 1;
	}
	internal unsafe static void OnLabelLButtonUp(CLabel* label, uint nFlags, CPoint point)
	{
		uge(label);
		xhb(label);
	}
	internal unsafe static void SetLabelLinkEnabled(CLabel* label, bool bLink)
	{
		ugu(label, bLink, bUseEvent: true);
	}
	internal unsafe static CRuntimeClass* GetLabelRuntimeClass()
	{
		return aapa();
	}
	internal unsafe static AFX_MSGMAP* GetBitmapLabelMessageMap(CBitmapLabel* label)
	{
		return uhf();
	}
	internal unsafe static int OnBitmapLabelEraseBackground(CBitmapLabel* label, CDC* pDC)
	{
		return 1;
	}
	internal unsafe static void OnBitmapLabelDrawItem(CBitmapLabel* label, tagDRAWITEMSTRUCT* lpDrawItemStruct)
	{
	}
	internal unsafe static CRuntimeClass* GetBitmapLabelRuntimeClass()
	{
		return aaqm();
	}
	internal unsafe static AFX_MSGMAP* GetBitmapButtonMessageMap(CBitmapButtonEx* button)
	{
		return uhy();
	}
	/// <summary>
	/// Starts at -1, and ~(-1) is 0. So the result is 0 when xhb returns anything but -1, and -1
	/// otherwise.
	/// </summary>
	internal unsafe static int OnBitmapButtonCreate(CBitmapButtonEx* button, tagCREATESTRUCTW* lpCreateStruct)
	{
		int num = -1;
		if (xhb(button) != -1)
		{
			num = ~num;
		}
		return num;
	}
	/// <summary>
	/// Allocates 504 bytes and constructs the control in that block through uij. A null allocation
	/// returns null instead of constructing.
	/// </summary>
	internal unsafe static CObject* CreateSideBarControl()
	{
		void* ptr = @new(504uL);
		bool flag = false;
		CObject* result;
		try
		{
			SideBarCtrl* ptr2;
			// The flag is set only after the constructor returns. If uij throws, the finally block
			// still sees false.
			if (ptr != null)
			{
				ptr2 = uij(ptr);
				flag = true;
				result = (CObject*)ptr2;
				return result;
			}
			result = (CObject*)0;
			flag = true;
			return result;
		}
		finally
		{
			// On an exception thrown during construction, ouu and the raw block are passed to
			// ___CxxCallUnwindDelDtor, so the allocation is not leaked.
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&ouu), ptr);
			}
		}
	}
	internal unsafe static CRuntimeClass* GetSideBarRuntimeClass()
	{
		return aaqy();
	}
	internal unsafe static AFX_MSGMAP* GetSideBarMessageMap(SideBarCtrl* sideBar)
	{
		return uin();
	}
	internal unsafe static int OnSideBarEraseBackground(SideBarCtrl* sideBar, CDC* pDC)
	{
		return 1;
	}
	/// <summary>
	/// xhb is called only when ujj reports true for this click. On button-up, ujj's result is
	/// ignored.
	/// </summary>
	internal unsafe static void OnSideBarLButtonDown(SideBarCtrl* sideBar, uint nFlags, CPoint point)
	{
		if (ujj(sideBar, nFlags, point))
		{
			xhb(sideBar);
		}
	}
	internal unsafe static void OnSideBarLButtonUp(SideBarCtrl* sideBar, uint nFlags, CPoint point)
	{
		ujj(sideBar, nFlags, point);
	}
	internal unsafe static CRuntimeClass* GetDeviceHeaderItemRuntimeClass()
	{
		return xjl();
	}
	internal unsafe static AFX_MSGMAP* GetDeviceHeaderItemMessageMap(DeviceHeaderItem* item)
	{
		return ujq();
	}
	internal unsafe static int OnDeviceHeaderEraseBackground(DeviceHeaderItem* item, CDC* pDC)
	{
		return 1;
	}
	/// <summary>
	/// Reports true whether or not a full update is requested.
	/// </summary>
	internal unsafe static bool CanUpdateDeviceHeader(DeviceHeaderItem* item, bool bFullUpdate)
	{
		return true;
	}
	/// <summary>
	/// Same pattern as CreateSideBarControl, with 1256 bytes, a null parent and bNewDevice false
	/// passed to uke.
	/// </summary>
	internal unsafe static CObject* CreateDeviceItem()
	{
		void* ptr = @new(1256uL);
		bool flag = false;
		CObject* result;
		try
		{
			DeviceItem* ptr2;
			if (ptr != null)
			{
				ptr2 = uke(ptr, null, bNewDevice: false);
				flag = true;
				result = (CObject*)ptr2;
				return result;
			}
			result = (CObject*)0;
			flag = true;
			return result;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&ouu), ptr);
			}
		}
	}
	internal unsafe static CRuntimeClass* GetDeviceItemRuntimeClass()
	{
		return xjl();
	}
	internal unsafe static AFX_MSGMAP* GetDeviceItemMessageMap(DeviceItem* item)
	{
		return ukd();
	}
	internal unsafe static int OnDeviceItemEraseBackground(DeviceItem* item, CDC* pDC)
	{
		return 1;
	}
	internal unsafe static CRuntimeClass* GetArchiveHeaderItemRuntimeClass()
	{
		return xjl();
	}
	internal unsafe static AFX_MSGMAP* GetArchiveHeaderItemMessageMap(ArchiveHeaderItem* item)
	{
		return uks();
	}
	internal unsafe static int OnArchiveHeaderEraseBackground(ArchiveHeaderItem* item, CDC* pDC)
	{
		return 1;
	}
	internal unsafe static bool CanUpdateArchiveHeader(ArchiveHeaderItem* item, bool bFullUpdate)
	{
		return true;
	}
	/// <summary>
	/// Same pattern, with 1184 bytes and 0 passed to ulg.
	/// </summary>
	internal unsafe static CObject* CreateArchiveItem()
	{
		void* ptr = @new(1184uL);
		bool flag = false;
		CObject* result;
		try
		{
			ArchiveItem* ptr2;
			if (ptr != null)
			{
				ptr2 = ulg(ptr, 0u);
				flag = true;
				result = (CObject*)ptr2;
				return result;
			}
			result = (CObject*)0;
			flag = true;
			return result;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&ouu), ptr);
			}
		}
	}
	internal unsafe static CRuntimeClass* GetArchiveItemRuntimeClass()
	{
		return xjl();
	}
	internal unsafe static AFX_MSGMAP* GetArchiveItemMessageMap(ArchiveItem* item)
	{
		return ulf();
	}
	internal unsafe static int OnArchiveItemEraseBackground(ArchiveItem* item, CDC* pDC)
	{
		return 1;
	}
	internal unsafe static CRuntimeClass* GetArchiveAgentItemRuntimeClass()
	{
		return xjl();
	}
	internal unsafe static AFX_MSGMAP* GetArchiveAgentItemMessageMap(ArchiveAgentItem* item)
	{
		return ulw();
	}
	internal unsafe static int OnArchiveAgentEraseBackground(ArchiveAgentItem* item, CDC* pDC)
	{
		return 1;
	}
	internal unsafe static void UpdateJobStatus(JobStatus* jobStatus)
	{
		xza(jobStatus);
	}
	/// <summary>
	/// Same pattern, with 616 bytes constructed through umm.
	/// </summary>
	internal unsafe static CObject* CreateActiveView()
	{
		void* ptr = @new(616uL);
		bool flag = false;
		CObject* result;
		try
		{
			ActiveView* ptr2;
			if (ptr != null)
			{
				ptr2 = umm(ptr);
				flag = true;
				result = (CObject*)ptr2;
				return result;
			}
			result = (CObject*)0;
			flag = true;
			return result;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&ouu), ptr);
			}
		}
	}
	internal unsafe static CRuntimeClass* GetActiveViewRuntimeClass()
	{
		return aasb();
	}
	/// <summary>
	/// The container is reinterpreted as LayoutBlock16A22 before being passed to aark.
	/// DisposeStdHandle does the same with LayoutBlock16A23 and aaqa.
	/// </summary>
	internal unsafe static void DisposeStdContainer(StdContainer* container)
	{
		aark((LayoutBlock16A22*)container);
	}
	internal unsafe static AFX_MSGMAP* GetActiveViewMessageMap(ActiveView* view)
	{
		return umr();
	}
}
