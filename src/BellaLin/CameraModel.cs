/*
 * Caches one camera's settings, property descriptions and display info, and wraps EDSDK calls made
 * on a single camera handle. DownloadProperty reads a value's size and data into unmanaged memory
 * and passes it to setProperty, which decodes it into a field chosen by property ID; getProperty
 * then reads that field back to fill the PropertyChanged event. DownloadPropertyDesc and
 * setPropertyDesc do the same for descriptions. UILock and UIUnLock keep a nested lock count,
 * which StartDownloadSequence and EndDownloadSequence need to be nonzero, and the bulb state
 * blocks both locking and uploads. The Camera pointer must be set before any call, and Dispose
 * releases it.
 */
using System;
using System.Collections.Generic;
using EDSDKLib;
using static EDSDKLib.EDSDK;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;


namespace BellaLin
{
    /// <summary>
    /// EOSカメラのモデルクラス
    /// </summary>
    public class CameraModel : System.IDisposable
    {
        #region フィールド
        /// <summary>
        /// 各プロパティ値を保有するフィールド群
        /// </summary>
        // 露出系おリーグ	
        private uint aeMode = uint.MaxValue;			    //露出モード
        /// <summary>
        /// Starts at uint.MaxValue like aeMode, so getProperty returns that value for 0x01000425
        /// until setProperty has stored a value read from the camera.
        /// </summary>
        private uint aeModeMovie = uint.MaxValue; 	        //AEMode for Movie	
        private uint av; 				    //絞り値
        private uint tv; 				    //シャッタースピード
        private uint iso;				    //ISO感度
        private uint meteringMode; 			    //測光モード
        private uint exposureCompensation; 		    //露出補正
        private uint brightnessOfCA;                        // THe number of stage of BrightnessOf CA.(0:-,1:0,2:+)

        private int wb; 					    //ホワイトバランス
        /// <summary>
        /// Fixed two-element buffer. setProperty for 0x108 copies size/4 ints into it in place, so
        /// the payload must be at most 8 bytes; an 8-byte payload fills both slots. An array handed
        /// out earlier by getProperty sees the new values.
        /// </summary>
        private int[] wbShift = new int[2];			    //ホワイトバランスシフト

        private uint imageQuality; 				//記録画質
        private uint colorTemperature; 			//色温度
		
        private uint driveMode; 			    //撮影モード(JPEG/RAW)

        private uint pictureStyle; 			    //ピクチャースタイル
        private uint pictureStyleUser1; 		//ピクチャースタイル(ユーザー定義１)
        private uint pictureStyleUser2; 		//ピクチャースタイル(ユーザー定義２)
        private uint pictureStyleUser3; 		//ピクチャースタイル(ユーザー定義３)

        private uint batteryLevel; 			    //バッテリー残量
        private string batteryName;
		private uint batteryQuality; 			//バッテリー品質
		
        private uint availableShots; 			//残撮影可能枚数
		
        private uint afMode; 				    //AF方式
        private uint modelID; 				    //機種名ID
        private uint bodyID; 				    //ボディID
		
        private string productName;                             //製品名
        private string ownerName;                               //カメラ所有者
        private string artist; 				    //アーティスト
        private string copyright; 			    //コピーライト
		
        private string firmversion;                             //Firmware version
        private string lensName;                                //レンズ名
        private uint lensID; 				    //レンズＩＤ
		
        private EdsTime dateTime;               //日付
		
        private uint jpegQualityLarge; 			//Ｌサイズ記録画質
        private uint jpegQualityMiddle1; 		//Ｍサイズ記録画質１
        private uint jpegQualityMiddle2; 		//Ｍサイズ記録画質２
        private uint jpegQualitySmall; 			//Ｓサイズ記録画質
		
        private uint bracketMode; 			    //オートブラケットモード
        private uint aeBracket; 			    //オートブラケット補正量
		
        private uint saveTo; 				    //保存先

        /// <summary>
        /// Stays null until property 0xE is downloaded; setProperty then replaces it with a new
        /// array of size/4 ints each time, so references handed out earlier keep the old contents.
        /// </summary>
        private int[] myMenu; 				    //Myメニュー登録

        /// <summary>
        /// カメライベント取得
        /// </summary>
        private uint wftStatus;                        // ワイヤレスファイル転送送信メーター
        private uint lensStatus;                       // レンズ装着状態
        private uint tempStatus;
        private uint jobStatus;

        /// <summary>
        /// LiveViewParameter
        /// </summary>
        private uint evfOutputDevice;                     // LiveView device output target
        private uint evfMode;                             // LiveView mode
        /// <summary>
        /// Starts at 1 before any download. isAbleBulbShot compares this value with the large-movie
        /// view type, so the starting value takes part in the bulb check until 0x01000513 arrives.
        /// </summary>
        private uint evfViewType = 1;					  // liveView viewType
        private uint evfDepthOfFieldPreview;              // LiveView depth of field preview
        private uint evfSharpness;                        // sharpness
        private int evfWhiteBalance = 0;				  // white balance for LiveView
        private uint evfColorTemperature;				  // white balance color temperature
		/// <summary>
		/// These sentinels (-1 and 0) are put back by setProperty whenever an AEMode value of 20 is
		/// stored; otherwise only their public setters change them.
		/// </summary>
		private int previousEvfWhiteBalance = -1;		  // WB to remain pre EvfWB
		private uint previousEvfColorTemperature = 0;	  // Color temperature to remain pre EvfCT
        private uint evfExposureSimMode;                  // Image preview mode at live view		
        private uint evfMirrorDownStatus;                 // LiveView Movie mirror down setting
        private uint evfAfMode;                           // LiveView AF frame mode.
        private uint programShift;                        // Program Shift quantity.
        private uint evfMovieSize;                        // LiveView image size
        private EdsUsersetData evfClickWBCoeffs;		  // Click WB for LiveView
        private uint evfCreativeFiltersKind;
        public const int FOCUS_CENTER_POS_COMMAND = -1;


		private uint record; 				//動画撮影
		
        /// <summary>
        /// Flag For shooting by mirror up
        /// </summary>
        private bool mirrorUp = false;

        /// <summary>
        /// Exposes the cached array itself, not a copy. setProperty for 0xE assigns the new array
        /// to the field first and then copies through this property, so the copy goes into the new
        /// array.
        /// </summary>
        public int[] MyMenu
        {
            get { return myMenu; }
            set { myMenu = value; }
        }
		
        /// <summary>
        /// ファイル保存関係
        /// </summary>
        private string currentStorage;   // シャッター半押し時のストレージ位置
		private string currentFolder;    // シャッター半押し時のフォルダ位置

        /// <summary>
        /// ユーザーホワイトバランスデータ
        /// </summary>
        private EdsUsersetData pcWBData1;		//ユーザー定義ホワイトバランスパラメータ１
        private EdsUsersetData pcWBData2;		//ユーザー定義ホワイトバランスパラメータ２
        private EdsUsersetData pcWBData3;		//ユーザー定義ホワイトバランスパラメータ３
        private EdsUsersetData pcWBData4;		//ユーザー定義ホワイトバランスパラメータ４
        private EdsUsersetData pcWBData5;		//ユーザー定義ホワイトバランスパラメータ５
        private EdsUsersetData manualWbData1;		//Manual手動ホワイトバランスデータ

        /// <summary>
        /// ユーザー定義ピクチャースタイルパラメータ
        /// </summary>
        private EdsUsersetData pictureStyleUserParam1;		//ピクチャースタイル(ユーザー定義１)
        private EdsUsersetData pictureStyleUserParam2;		//ピクチャースタイル(ユーザー定義２)
        private EdsUsersetData pictureStyleUserParam3;		//ピクチャースタイル(ユーザー定義３)

        /// <summary>
        /// ピクチャースタイルデスクリプション
        /// </summary>
        private EdsPictureStyleDesc pictureStyleStandardDesc;		//スタンダード
        private EdsPictureStyleDesc pictureStylePortraitDesc;	//人物
        private EdsPictureStyleDesc pictureStyleLandscapeDesc;	//風景
        private EdsPictureStyleDesc pictureStyleNeutralDesc;		//ニュートラル
        private EdsPictureStyleDesc pictureStyleFaithfulDesc;	//忠実設定
        private EdsPictureStyleDesc pictureStyleMonochroDesc;	//モノクロ
        private EdsPictureStyleDesc pictureStyleUser1Desc;		//ピクチャースタイル(ユーザー定義１)
        private EdsPictureStyleDesc pictureStyleUser2Desc;		//ピクチャースタイル(ユーザー定義２)
        private EdsPictureStyleDesc pictureStyleUser3Desc;		//ピクチャースタイル(ユーザー定義３)
        private EdsPictureStyleDesc pictureStyleAutoDesc;        //自動

        private byte[] pictureStyleLutParam;                        // LUTパラメータ
        private byte[] lensAdjustParam;                        //レンズ光学補正リストデータ
        private byte[] presetLensAdjustParams;                 //プリセットレンズ光学補正リストデータ
        private byte[] imageRecoveryList;                       // イメージリカバリ補正リストデータ
        private byte[] imageRecoveryListEx;                 // 拡張イメージリカバリ補正リストデータ

        /// <summary>
        /// Strobo Param
        /// </summary>
        private uint stroboFiring;
        private byte[] stroboSetting;                   //ストロボ設定
        private byte[] stroboWirelessSetting;           //ワイヤレス設定(RT) - ストロボ設定
		private uint stroboChargingStatus;              // ストロボ発光準備完了
        private uint aloMode;                           //ALOモード設定
		private uint mirrorUpStatus;                    // ミラーアップスイッチ状態通知
        private uint movieSwStatus;                     // ムービー撮影の開始・終了状態通知
        private uint movieParam;                        // ムービー撮影情報
        private uint oneshotRawOn;                      // 動画スタイルのOneshotRaw
        private uint aspect;                            // 画像領域外側の明るさ
        private uint stroboDispState;                   // Remote Flash link mode
        private uint builtinStroboMode;                 // 内蔵フラッシュ ストロボ発光制御API
        private uint ettl2Mode;                         // ETTL2調光方式 (RT,ATGSS)
        private uint aeModeSelect;
        /// <summary>
        /// Three-int buffer filled in place by setProperty for 0x01000437, which copies size/4
        /// ints. The payload must be at most 12 bytes. getProperty returns this same array.
        /// </summary>
        private int[] aeModeCustom = new int[3];		// AEModeSelect by custom setting
        private uint mirrorUpSetting;                   // MirrorUp Setting
        private uint hilightTonePriority;                // Hillight tone BracketMode
        private uint afSelectFocusArea;                 // AF select focus area
        private uint movieSoundRecord;                  // 動画サウンド記録
        private uint movieRecVolume;                    // 動画の音声記録レベル設定
        private uint movieRecVolumeLine;                // 動画の音声記録レベルを参照
        private uint windCut;                           // 動画の音声記録：ウィンドカット
        private uint errorNum;                          // Number of error.
        private EdsHDRSetting hdrSetting;				// HDR settings
        private uint aebracketType;						// AEBracket type.
        /// <summary>
        /// Read and written only through IsVirtualMovieSw. Nothing in this class sets it on its
        /// own.
        /// </summary>
        private bool isMovieSwOperation = false;        // MovieSW操作中フラグ
        private uint continuousAF;						// ContinuousAF setting
        private uint movieServoAf;                      // MovieServoAF settings
        private uint attenuator;                        // Attenuator settings
        private uint hiIsoSettingNoiseReduction;        // HighISO speed setting noise reduction
        private uint selnevelLogGamma;                    // SelnevelLog Settings
        private uint gpsLogNum;
        private uint gpsDeviceActive;
        private uint gpsLogCtrl;

        private EdsPropertyDesc aeModeDesc;					// Plege program,Tv,Av,Manual exposure mode descriptions
        private EdsPropertyDesc aeModeMovieDesc;				// AE mode descriptions
        private EdsPropertyDesc avDesc;					// Av descriptions
        private EdsPropertyDesc tvDesc;					// Tv descriptions
        private EdsPropertyDesc isoDesc;					// ISO descriptions
        private EdsPropertyDesc meteringModeDesc;				// Metering mode descriptions
        private EdsPropertyDesc exposureCompensationDesc;		// Exposure Compensation descriptions
        private EdsPropertyDesc brightnessOfCADesc;        // BrightnessOfCA descriptions
        private EdsPropertyDesc imageQualityDesc;				// Image quality descriptions
        private EdsPropertyDesc whiteBalanceDesc;				// WhiteBalance descriptions
        private EdsPropertyDesc colorTemperatureDesc;			// ColorTemperature descriptions
        private EdsPropertyDesc saveToDesc;					// SaveTo descriptions
        private EdsPropertyDesc programShiftDesc;				// Program Shift descriptions.
        private EdsPropertyDesc myMenuDesc;					// myMenu descriptions
        private EdsPropertyDesc evfAfDesc;					// EVF AF descriptions
        private EdsPropertyDesc aeBracketDesc;
        private EdsPropertyDesc aloModeDesc;
        private EdsPropertyDesc driveModeDesc;
        private EdsPropertyDesc movieParamDesc; 
        private EdsPropertyDesc aspectDesc;
        private EdsPropertyDesc movieSoundRecordDesc;
        private EdsPropertyDesc aeModeSelectDesc;// AEModeSelect descriptions
        private EdsPropertyDesc mirrorUpSettingDesc;
        private EdsPropertyDesc windCutDesc;
        private EdsPropertyDesc attenuatorDesc;
        private EdsPropertyDesc movieServoAfDesc;
        private EdsPropertyDesc hiIsoSettingNoiseReductionDesc;
        private EdsPropertyDesc continuousAfDesc;
        private EdsPropertyDesc gpsLogCtrlDesc;



		/// <summary>
        /// Capture on-switch shooting by remote live view
        /// </summary>
        private uint quickReviewTime;                   // クイック参照の表示時間 (再生)
		private uint shutterCounter;                    // シャッター回数情報
        private uint photoStudioMode;                   // フォトスタジオ モード

		/// <summary>
        /// Shooting info
        /// </summary>
        private uint disp_state;		//撮影可能状態
        private uint disp_aeb;		//オートブラケットの撮影の状態
        private EdsDispInfo_Standard disp_tv;		//シャッター速度
        private EdsDispInfo_Standard disp_av;		//絞り値
        private EdsDispInfo_Standard disp_iso;		//ISO感度
        private EdsDispInfo_Standard disp_mescomp;	//マニュアル露出時のメーター表示または、曝時ブラケット時の撮影残表示
        private EdsDispInfo_Standard disp_compdot;	//露出補正またはオートブラケット露出補正量
        private EdsDispInfo_Standard disp_countdown;	//セルフタイマーのカウントダウン

        /// <summary>
        /// Date/Time setting
        /// </summary>
        private EdsTime utcTime;	//カメラ内部時計時間
        private uint timeZone;	//タイムゾーン
        private uint summerTime;	//サマータイム設定
        private EdsPropertyDesc utcTimeDesc;	//カメラ内部時計時間
        private EdsPropertyDesc timeZoneDesc;	//タイムゾーン
        private EdsPropertyDesc summerTimeDesc;	//サマータイム設定
		
        /// <summary>
        /// Base icon index for the self-timer. It is virtual, so a model class can return a
        /// different index.
        /// </summary>
        public virtual int selfTimerIconIndex { get { return 1; } }
		

        /// <summary>
        /// LensExchangeLog
        /// </summary>
        private EdsLensExchangeHistory lensExHistory;
        public EdsLensExchangeHistory LensExHistory 
        {
            get { return lensExHistory; }
            set { lensExHistory = value; }
        }

        /// <summary>
        /// Shooting Info
        /// </summary>
        public uint DispState { get { return disp_state; } }
		
        /// <summary>
        /// Filled only by GetDispInfo with EdsDispInfoID.AEB. It stays 0 until that call succeeds.
        /// </summary>
        public uint DispAeb { get { return disp_aeb; } }
		
        /// <summary>
        /// These three display structures come from GetDispInfo and stay default-initialised until
        /// the matching ID has been fetched successfully.
        /// </summary>
        public EdsDispInfo_Standard DispTv { get { return disp_tv; } }
        public EdsDispInfo_Standard DispAv { get { return disp_av; } }
        public EdsDispInfo_Standard DispIso { get { return disp_iso; } }


        //カメラポインタ
        private IntPtr camera = IntPtr.Zero;
		
		/// <summary>
        /// UILockをかけている回数 
        /// </summary>
        private int lockCount = 0;

		/// <summary>
        /// AFedr in half-press the shutter. 
        /// </summary>
        private bool isOpenSessioned = false;
        /// <summary>
        /// Written only through the IsBulb setter. UILock reads this raw field directly, while
        /// UploadProperty reads the IsBulb getter, which first clears the field when IsBulbMode is
        /// false.
        /// </summary>
        private bool isBulb = false;
		private bool isAFOn = false;
        private bool isStroboBusy = false;
        private bool isEditPSinLV = false;
		/// <summary>
		/// Tri-state field: -1 until first read. The IsMediaInCamera getter then always rewrites it
		/// to 0 or 1 from VolumeInfo.
		/// </summary>
		private int isMediaInCamera = -1;
		/// <summary>
		/// Seeded with the tick count at construction. UILock therefore refuses with DEVICE_BUSY
		/// during roughly the first 1000 ms after the object is created, without contacting the
		/// camera.
		/// </summary>
		private int lastBusyTime = Environment.TickCount;
		private bool captureClosing = false;
        /// <summary>
        /// Starts as a default struct. Only the DeviceInfo setter changes it; no EDSDK call in this
        /// class fills it.
        /// </summary>
        private EdsDeviceInfo deviceInfo = new EdsDeviceInfo();

        private EdsFocusInfo quickAfFocusInfo;

        /// <summary>
        /// Set by setProperty for 0x20 with param 0. The list below is built from calls with other
        /// params.
        /// </summary>
        private string hdDirectoryStructure = string.Empty;     // HD root folder name
        private List<string> hdDirectoryStructureList = new List<string>(); // HD root folder name list
        /// <summary>
        /// Indexed by the param of property 0x01000050. setProperty overwrites an existing slot or
        /// appends at the end.
        /// </summary>
        private List<string> dataInputTransmission = new List<string>();    // Wireless.

        /// <summary>
        /// Only read and written through SaveFolder; no method in this class sets it.
        /// </summary>
        private string saveFolder;   // 現在の保存フォルダID(6桁)
        /// <summary>
        /// Set by EnterDirectTransferMode from its result and cleared by ExitDirectTransferMode
        /// whatever the camera answers.
        /// </summary>
        private bool isDT;	// ダイレクトトランスファー？
        #endregion
        #region アクセサ
        /// <summary>
        /// isOpenSessioned. 
        /// </summary>
        public bool IsOpenSessioned
        {
            // OpenSession sets this only on success and CloseSession always clears it, but the
            // public setter lets callers override both.
            get { return isOpenSessioned; }
            set { isOpenSessioned = value; }
        }

	    /// <summary>
	    /// isAFOn. Autofocuslocking. 
	    /// </summary>
	    public bool IsAFOn
	    {
		    // Plain flag with no side effects. Nothing here reads it.
		    get { return isAFOn; }
		    set { isAFOn = value; }
	    }

        /// <summary>
        /// isStroboBusy. Builtin strobo busy 
        /// </summary>
        public bool IsStroboBusy
        {
            // Plain flag stored for callers. No method in this class sets or checks it.
            get { return isStroboBusy; }
            set { isStroboBusy = value; }
        }

        /// <summary>
        /// isBulb, If it is Bulb, It return true. Eg, time is 1/1, it's not bulb.  
        /// </summary>
        public bool IsBulb
        {
            // Reading this can change state: when IsBulbMode reports false, the stored flag is
            // cleared first. A true value set earlier therefore survives only while the camera is
            // still in a bulb-capable mode.
            get
            {
                // Example: IsBulb was set to true in bulb mode and then AEMode changes to a
                // non-bulb value. The next read clears the flag, so UploadProperty accepts writes
                // again.
                if (IsBulbMode == false)
                {
                    isBulb = false;
                }
                return isBulb;
            }
            set { isBulb = value; }
        }

        /// <summary>
        /// Derived only from cached values: AEMode, Tv, EvfOutputDevice, EvfMode, EvfViewType and
        /// TypeOfMovieParam. It is false until those properties have been downloaded.
        /// </summary>
        public bool IsBulbMode
        {
            get
            {
                // DSLR Eg, Tv1/1, Under the Remote LV, it's not bulb. 
                if (isAbleBulbShot() == false) return false;

                // 4:バルブ 3:マニュアル
                if ((AEMode == 4) ||
                    ((AEMode == 3)
                    && (Tv == (uint)EnumEDSDK.Tv.BULB)))
                {
                    return true; 
                }   
                return false;
            }
        }

        /// <summary>
        /// Returns false only when live view is being sent out (EvfOutputDevice not OFF) and
        /// EvfMode is CAPTURE. For TypeOfMovieParam 0, the view type must also be the large-movie
        /// type. With live view off, it always returns true.
        /// </summary>
        private bool isAbleBulbShot()
        {
            if (EvfOutputDevice != (uint)EnumEDSDK.EvfOutputDevice.OFF)
            {
                // The base class returns 0 for TypeOfMovieParam, so a model class that does not
                // override it uses the stricter large-movie view check in this branch.
                if (TypeOfMovieParam == 0)
                {
                    if ((EvfMode == (uint)EnumEDSDK.EvfMode.CAPTURE) &&
                        (EvfViewType == (uint)EdsEvfViewType.Edsevfviewtype_largemovie))
                    {
                        return false; 
                    }
                }
                else
                {
                    if (EvfMode == (uint)EnumEDSDK.EvfMode.CAPTURE)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

		
		/// <summary>
		/// Recomputed from VolumeInfo on every read. A value written through the setter is
		/// overwritten by the next read. An empty VolumeInfo list gives false.
		/// </summary>
		public bool IsMediaInCamera 
		{
		
			get
			{
				// Reset before the scan so that the result depends only on the current volume
				// list.
				isMediaInCamera = 0; 
				foreach (EdsVolumeInfo info in VolumeInfo)
				{
					// A volume counts as media only if its access is not Error and its MaxCapacity
					// is positive. The first such volume ends the scan.
					if ((info.Access != EdsAccess.Error) && (info.MaxCapacity > 0))
					{
						isMediaInCamera = 1; 
						break;
					}
				}
				return (isMediaInCamera != 0);
			}
			set
			{
				// Stores 1 or 0. The getter does not use this stored value.
				isMediaInCamera = value ? 1 : 0; 
			}
		}

        /// <summary>
        /// カメラポインタ
        /// </summary>
        public IntPtr Camera
        {
            // Raw EDSDK camera reference used by every SDK call in this class. Dispose releases it
            // and resets it to IntPtr.Zero.
            get { return camera; }
            set { camera = value; }
        }		

        /// <summary>
        /// カメラ情報
        /// </summary>
        public EdsDeviceInfo DeviceInfo
        {
            // The setter replaces the whole struct; the getter returns a copy because
            // EdsDeviceInfo is handed out by value.
            get { return deviceInfo; }
            set { deviceInfo = value; }
        }		

        /// <summary>
        /// 「カメラがシャットダウンを近く実行」レポートの受信直後属性値
        /// </summary>
        public bool IsCaptureClosing
        {
            // Flag kept for callers. Nothing in this class sets it, and notifyCaptureClosing does
            // not change it.
            get { return captureClosing; }
            set { captureClosing = value; }
        }		

		/// <summary>
        /// UILockをかけている回数
        /// </summary>
        public int UILockCount
        {
            // Read-only view of the nesting depth kept by UILock and UIUnLock. 0 means the camera
            // UI is not locked by this object.
            get { return lockCount; }
        }
		
		/// <summary>
		/// Checking the present mirror.
		/// </summary>
		public virtual  bool IsMirrorUp
		{
			// The base class always returns false. This is separate from the MirrorUp flag, which
			// callers set and read themselves.
			get
			{
				return false;
			}
		}

		/// <summary>
		/// virtual or real MovieSW.
		/// </summary>
		public bool IsVirtualMovieSw
		{
			get { return isMovieSwOperation; }
			set { isMovieSwOperation = value; }
		}

        #endregion

        #region プロパティ

        /// <summary>
        /// Number of error.
        /// </summary>
        public uint ErrorNum
        {
            get { return errorNum; }
        }

        /// <summary>
        /// 露出モード
        /// </summary>
        public uint AEMode
        {
            // Because the field starts at uint.MaxValue, IsBulbMode and ImageMode both return
            // false until a real exposure mode has been downloaded.
            get { return this.aeMode; }
            set { this.aeMode = value; }
        }

        /// <summary>
        /// AEMode for movie.
        /// </summary>
        public uint AEModeMovie
        {
            get { return this.aeModeMovie; }
            set { this.aeModeMovie = value; }
        }
		
		/// <summary>
		/// 絞り値
		/// </summary>
		public uint Av
		{
			get { return av; }
			set { av = value; }
		}

		/// <summary>
		/// シャッタースピード 
		/// </summary>
		public uint Tv 
		{
			get { return tv; }
			set { tv = value; }
		}

		
		/// <summary>
		/// ISO感度
		/// </summary>
		public uint Iso 
		{
			get { return iso; }
			set { iso = value; }
		}

		
		/// <summary>
		/// 測光モード
		/// </summary>
		public uint MeteringMode
		{
			get { return meteringMode; }
			set { meteringMode = value; }
		}

		
		/// <summary>
		/// 露出補正
		/// </summary>
		public uint ExposureCompensation
		{
			get { return exposureCompensation; }
			set { exposureCompensation = value; }
		}

        /// <summary>
        /// Backlight control
        /// </summary>
        public uint BrightnessOfCA
        {
            get { return brightnessOfCA; }
            set { brightnessOfCA = value; }
        }


		/// <summary>
		/// 記録画質
		/// </summary>
		public uint ImageQuality
		{
			get { return imageQuality; }
			set { imageQuality = value; }
		}

		
		/// <summary>
		/// ホワイトバランス
		/// </summary>
		public int WB
		{
			get { return wb; }
			set { wb = value; }
		}

	       /// <summary>
		/// ホワイトバランスシフト
		/// </summary>
		public int[] WBShift
		{
			get	{ return wbShift; }
			set { wbShift = value; }
		}
		/// <summary>
		/// 色温度
		/// </summary>
		public uint ColorTemperature
		{
			get	{return colorTemperature; }
			set	{colorTemperature = value; }
		}
		/// <summary>
		/// 撮影モード(JPEG/RAW)
		/// </summary>
		public uint DriveMode
		{
			get	{ return driveMode; }
			set	{ driveMode = value; }
		}

		/// <summary>
		/// ピクチャースタイル
		/// </summary>
		public uint PictureStyle
		{
			get	{ return pictureStyle; }
			set	{ pictureStyle = value; }
		}

		/// <summary>
		/// ピクチャースタイル(ユーザー定義１)
		/// </summary>
		public uint PictureStyleUser1
		{
			get	{ return pictureStyleUser1; }
			set	{ pictureStyleUser1 = value; }
		}
		/// <summary>
		/// ピクチャースタイル(ユーザー定義２)
		/// </summary>
		public uint PictureStyleUser2
		{
			get	{ return pictureStyleUser2; }
			set	{ pictureStyleUser2 = value; }
		}
		/// <summary>
		/// ピクチャースタイル(ユーザー定義３)
		/// </summary>
		public uint PictureStyleUser3
		{
			get	{ return pictureStyleUser3; }
			set	{ pictureStyleUser3 = value; }
		}

		/// <summary>
		/// ピクチャースタイルデスクリプション
		/// </summary>
		public EdsPictureStyleDesc PictureStyleStandardDesc
		{
			get	{return pictureStyleStandardDesc; }
			set	{ pictureStyleStandardDesc = value; }
		}
		public EdsPictureStyleDesc PictureStylePortraitDesc
		{
			get	{ return pictureStylePortraitDesc; }
			set	{ pictureStylePortraitDesc = value; }
		}
		public EdsPictureStyleDesc PictureStyleLandscapeDesc
		{
			get	{ return pictureStyleLandscapeDesc; }
			set { pictureStyleLandscapeDesc = value; }
		}
		public EdsPictureStyleDesc PictureStyleNeutralDesc
		{
			get	{ return pictureStyleNeutralDesc; }
			set	{ pictureStyleNeutralDesc = value; }
		}
		public EdsPictureStyleDesc PictureStyleFaithfulDesc
		{
			get	{ return pictureStyleFaithfulDesc; }
			set	{ pictureStyleFaithfulDesc = value; }
		}
		public EdsPictureStyleDesc PictureStyleMonochroDesc
		{
			get	{ return pictureStyleMonochroDesc; }
			set	{ pictureStyleMonochroDesc = value; }
		}
		public EdsPictureStyleDesc PictureStyleUser1Desc
		{
			get	{ return pictureStyleUser1Desc; }
			set	{ pictureStyleUser1Desc = value; }
		}
		public EdsPictureStyleDesc PictureStyleUser2Desc
		{
			get	{ return pictureStyleUser2Desc; }
			set	{ pictureStyleUser2Desc = value; }
		}
		public EdsPictureStyleDesc PictureStyleUser3Desc
		{
			get	{ return pictureStyleUser3Desc; }
			set	{ pictureStyleUser3Desc = value; }
		}

        public EdsPictureStyleDesc PictureStyleAutoDesc
        {
            get { return pictureStyleAutoDesc; }
            set { pictureStyleAutoDesc = value; }
        }

        /// <summary>
        /// ピクチャースタイル Lutパラメータ
        /// </summary>
        public byte[] PictureStyleLutParam
        {
            get
            {
                return pictureStyleLutParam;
            }
        }
        /// <summary>
        /// レンズ光学補正リストデータ
        /// </summary>
        public byte[] LensAdjustParam
        {
            get
            {
                return lensAdjustParam;
            }
        }
        public uint StroboFiring
        {
            get
            {
                return stroboFiring;
            }
        }

        /// <summary>
        /// ストロボ設定
        /// </summary>
        public byte[] StroboSetting
        {
            get
            {
                return stroboSetting;
            }
        }
        /// <summary>
        /// ワイヤレス設定(RT) - ストロボ設定
        /// </summary>
        public byte[] StroboWirelessSetting
        {
            get
            {
                return stroboWirelessSetting;
            }
        }
		/// <summary>
		/// ストロボ充電状態
		/// </summary>
		public uint StroboChargingStatus
		{
			get
			{
				return stroboChargingStatus;
			}
		}
		
        /// <summary>
        /// 内蔵フラッシュ ストロボ発光制御API
        /// </summary>
        public uint BuiltinStroboMode
        {
            get
            {
                return builtinStroboMode;
            }
        }

		
		/// <summary>
		/// バッテリー残量
		/// </summary>
		public uint BatteryLevel 
		{
			get { return batteryLevel; }
			set { batteryLevel = value; }
		}

        public string BatteryName
        {
            get { return batteryName; }
            set { batteryName = value; }
        }

		
		/// <summary>
		/// バッテリー品質
		/// </summary>
		public uint BatteryQuality 
		{
			get { return batteryQuality; }
			set { batteryQuality = value; }
		}

		
		/// <summary>
		/// 残撮影可能枚数
		/// </summary>
		public uint AvailableShots 
		{
			get { return availableShots; }
			set { availableShots = value; }
		}

		
		/// <summary>
		/// AF方式
		/// </summary>
		public uint AFMode 
		{
			get { return afMode; }
			set { afMode = value; }
		}

        /// <summary>
        /// EVF AF方式
        /// </summary>
        public uint EvfAFMode
        {
            get { return evfAfMode; }
            set { evfAfMode = value; }
        }

        /// <summary>
        /// EVF Movieサイズ
        /// </summary>
        public uint EvfMovieSize
        {
            get { return evfMovieSize; }
            set { evfMovieSize = value; }
        }

        /// <summary>
        /// Program Shift
        /// </summary>
        public uint ProgramShift
        {
            get { return programShift; }
            set { programShift = value; }
        }

		
		/// <summary>
		/// 機種名ID
		/// </summary>
		public uint ModelID 
		{
			get { return modelID; }
			set { modelID = value; }
		}

		
		/// <summary>
		/// ボディーID
		/// </summary>
		public uint BodyID 
		{
			get { return bodyID; }
			set { bodyID = value; }
		}

		
		/// <summary>
		/// カメラ所有者
		/// </summary>
		public string OwnerName 
		{
			get { return ownerName; }
			set { ownerName = value; }
		}

		
		/// <summary>
		/// アーティスト
		/// </summary>
		public string Artist 
		{
			get { return artist; }
			set { artist = value; }
		}

		
		/// <summary>
		/// コピーライト
		/// </summary>
		public string Copyright 
		{
			get { return copyright; }
			set { copyright = value; }
		}

		
		/// <summary>
		/// レンズ名
		/// </summary>
		public string LensName 
		{
			get { return lensName; }
			set { lensName = value; }
		}

		
		/// <summary>
		/// レンズＩＤ
		/// </summary>
		public uint LensID 
		{
			get { return lensID; }
			set { lensID = value; }
		}

		/// <summary>
		/// 製品名
		/// </summary>
		public string ProductName 
		{
			// Requires productName to be set (by property 0x2) and at least five characters long,
			// because the first five characters are taken before the case-insensitive comparison.
			get 
			{ 
				string retVal = productName;
				if (0 == string.Compare(retVal.Substring(0, 5), "SELNEVEL", true))
				{
					retVal = retVal.Remove(0, 6);
				}
                return retVal;
			}
			set { productName = value; }
		}
       /// <summary>
        /// Firmware Version
        /// </summary>
         public string FirmVersion
         {
             get { return firmversion; }
            set { firmversion = value; }
         }
        /// <summary>
        /// Packs the first character of each of the first three dot-separated parts into a decimal
        /// number. For example, "1.2.3" gives 100+20+3 = 123, and "2.0.10" gives 200+0+1 = 201.
        /// </summary>
        public uint FirmVersionNum
        {
            get
            {
                uint retVal = 0; 
                // The version string must have at least three parts, and each part must start with
                // a digit, for the conversions below to succeed.
                string[] strVer = firmversion.Split('.'); 


                retVal += Convert.ToUInt32(strVer[0].Substring(0, 1)) * 100;
                retVal += Convert.ToUInt32(strVer[1].Substring(0, 1)) * 10;
                retVal += Convert.ToUInt32(strVer[2].Substring(0, 1));
                return retVal; 
            }
        }
 

		/// <summary>
		/// シャッター半押し時のストレージ位置
		/// </summary>
		public string CurrentStorage
		{
			get { return currentStorage; }
		}

		/// <summary>
		/// シャッター半押し時のフォルダ位置
		/// </summary>
		public string CurrentFolder
		{
			get { return currentFolder; }
		}
        /// <summary>
        /// ファイルを保存するための日付パラメータ
        /// </summary>
        public EdsTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }
		
		/// <summary>
		/// Ｌサイズ記録画質
		/// </summary>
		public uint JpegQualityLarge 
		{
			get { return jpegQualityLarge; }
			set { jpegQualityLarge = value; }
		}

		
		/// <summary>
		/// Ｍ１サイズ記録画質
		/// </summary>
		public uint JpegQualityMiddle1
		{
			get { return jpegQualityMiddle1; }
			set { jpegQualityMiddle1 = value; }
		}

		
		/// <summary>
		/// Ｍ２サイズ記録画質
		/// </summary>
		public uint JpegQualityMiddle2 
		{
			get { return jpegQualityMiddle2; }
			set { jpegQualityMiddle2 = value; }
		}
		
		/// <summary>
		/// Ｓサイズ記録画質
		/// </summary>
		public uint JpegQualitySmall 
		{
			get { return jpegQualitySmall; }
			set { jpegQualitySmall = value; }
		}

		
		/// <summary>
		/// オートブラケットモード
		/// </summary>
		public uint BracketMode 
		{
			get { return bracketMode; }
			set { bracketMode = value; }
		}

		
		/// <summary>
		/// オートブラケットの補正量
		/// </summary>
		public uint AEBracket 
		{
			get { return aeBracket; }
			set { aeBracket = value; }
		}

		
		/// <summary>
		/// 保存先
		/// </summary>
		public uint SaveTo 
		{
			get { return saveTo; }
			set { saveTo = value; }
		}
		/// <summary>
		/// ムービー撮影サイズ & 品質
		/// </summary>
		public uint MovieParam 
		{
			// Raw value from property 0x01000423, stored exactly as the camera sent it.
			get { return movieParam; }
			set { movieParam = value; }
		}
		/// <summary>
		/// 動画撮影時の音声記録設定
		/// </summary>
		public uint MovieSoundRecord 
		{
			get { return movieSoundRecord; }
			set { movieSoundRecord = value; }
		}
		/// <summary>
		/// AEBracket Type.
		/// measurement sensor or exposure time.
		/// </summary>
		public uint AEBracketType 
		{
			get { return aebracketType; }
			set { aebracketType = value; }
		}

        /// <summary>
        /// 露出モード
        /// </summary>
        public EdsPropertyDesc AEModeDesc { get { return aeModeDesc; } set { aeModeDesc = value; } }
        /// <summary>
        /// AE mode of manual setting. I tshould be referred in when AEMode == Plugmake. 
        /// </summary>
        public EdsPropertyDesc AEModeSelectDesc { get { return aeModeSelectDesc; } set { aeModeSelectDesc = value; } }


        /// <summary>
        /// 動画撮影時の露出モード
        /// </summary>
        public EdsPropertyDesc AEModeMovieDesc { get { return aeModeMovieDesc; } set { aeModeMovieDesc = value; } }

        /// <summary>
        /// EVF AF方式
        /// </summary>
        public EdsPropertyDesc evfAfModeDesc { get { return evfAfDesc; } set { evfAfDesc = value; } }

		/// <summary>
		/// 絞り値
		/// </summary>
		public EdsPropertyDesc AvDesc { get { return avDesc; } set { avDesc = value; } }
		
		/// <summary>
		/// シャッタースピード
		/// </summary>
		public EdsPropertyDesc TvDesc { get { return tvDesc; } set { tvDesc = value; } }

		
		/// <summary>
		/// ISO感度
		/// </summary>
		public EdsPropertyDesc IsoDesc { get { return isoDesc; } set { isoDesc = value; } }

		
		/// <summary>
		/// 測光モード
		/// </summary>
		public EdsPropertyDesc MeteringModeDesc { get { return meteringModeDesc; } set { meteringModeDesc = value; } }

		
		/// <summary>
		/// 露出補正
		/// </summary>
		public EdsPropertyDesc ExposureCompensationDesc { get { return exposureCompensationDesc; } set { exposureCompensationDesc = value; } }

        /// <summary>
		/// BrightnessOfCA
		/// </summary>
		public EdsPropertyDesc BrightnessOfCADesc { get { return brightnessOfCADesc; } set { brightnessOfCADesc = value; } }

        /// <summary>
        /// Program Shift
        /// </summary>
        public EdsPropertyDesc ProgramShiftDesc { get { return programShiftDesc; } set { programShiftDesc = value; } }


		/// <summary>
		/// 記録画質
		/// </summary>
		public EdsPropertyDesc ImageQualityDesc { get { return imageQualityDesc; } set { imageQualityDesc = value; } }

		
		/// <summary>
		/// ホワイトバランス
		/// </summary>
		public EdsPropertyDesc WhiteBalanceDesc { get { return whiteBalanceDesc; } set { whiteBalanceDesc = value; } }

		/// <summary>
		/// 色温度
		/// </summary>
		public EdsPropertyDesc ColorTemperatureDesc { get { return colorTemperatureDesc; } set { colorTemperatureDesc = value; } }

		/// <summary>
		/// 保存先
		/// </summary>
		public EdsPropertyDesc SaveToDesc { get { return saveToDesc; } set { saveToDesc = value; } }

		/// <summary>
		/// オートブラケットモード
		/// </summary>
		public EdsPropertyDesc AEBracketDesc {get { return aeBracketDesc; } set { aeBracketDesc = value; } }
        /// ALOモード
        public EdsPropertyDesc AloModeDesc { get { return aloModeDesc; } set { aloModeDesc = value; } }
		/// <summary>
		/// 駆動モード、ドライブモード
		/// </summary>
		public EdsPropertyDesc DriveModeDesc { get { return driveModeDesc; } set { driveModeDesc = value; } }
	
        /// <summary>
        /// Aspect
        /// </summary>
        public EdsPropertyDesc AspectDesc { get { return aspectDesc; } set { aspectDesc = value; } }

		/// <summary>
		/// ユーザー定義ホワイトバランスパラメータ１
		/// </summary>
		public EdsUsersetData PcWbData1
		{
			get { return pcWBData1; }
			set { pcWBData1 = value; }
		}

		/// <summary>
		/// ユーザー定義ホワイトバランスパラメータ２
		/// </summary>
		public EdsUsersetData PcWbData2
		{
			get { return pcWBData2; }
			set { pcWBData2 = value; }
		}

		/// <summary>
		/// ユーザー定義ホワイトバランスパラメータ３
		/// </summary>
		public EdsUsersetData PcWbData3
		{
			get { return pcWBData3; }
			set { pcWBData3 = value; }
		}
		/// <summary>
		/// ユーザー定義ホワイトバランスパラメータ４
		/// </summary>
		public EdsUsersetData PcWbData4
		{
			get { return pcWBData4; }
			set { pcWBData4 = value; }
		}
		/// <summary>
		/// ユーザー定義ホワイトバランスパラメータ５
		/// </summary>
		public EdsUsersetData PcWbData5
		{
			get { return pcWBData5; }
			set { pcWBData5 = value; }
		}
		/// <summary>
		/// Manual手動ホワイトバランスデータ
		/// </summary>
		public EdsUsersetData ManualWbData1
		{
			get { return manualWbData1; }
			set { manualWbData1 = value; }
		}

		/// <summary>
		/// ユーザー定義ピクチャースタイルパラメータ
		/// </summary>
		public EdsUsersetData PictureStyleUserParam1
		{
			get	{ return pictureStyleUserParam1; }
			set	{ pictureStyleUserParam1 = value; }
		}
		public EdsUsersetData PictureStyleUserParam2
		{
			get	{ return pictureStyleUserParam2; }
			set	{ pictureStyleUserParam2 = value; }
		}
		public EdsUsersetData PictureStyleUserParam3
		{
			get	{ return pictureStyleUserParam3; }
			set	{ pictureStyleUserParam3 = value; }
		}

		/// <summary>
		/// Myメニュー登録
		/// </summary>
		public EdsPropertyDesc MyMenuDesc { get { return myMenuDesc; } set { myMenuDesc = value; } }
		public EdsPropertyDesc MovieParamDesc { get { return movieParamDesc; } set { movieParamDesc = value; } }
		public EdsPropertyDesc MovieSoundRecordDesc { get { return movieSoundRecordDesc; } set { movieSoundRecordDesc = value; } }
		public EdsPropertyDesc MirrorUpSettingDesc { get { return mirrorUpSettingDesc; } set { mirrorUpSettingDesc = value; } }
		public EdsPropertyDesc WindCutDesc { get { return windCutDesc; } set { windCutDesc = value; } }
		public EdsPropertyDesc AttenuatorDesc { get { return attenuatorDesc; } set { attenuatorDesc = value; } }
		public EdsPropertyDesc MovieServoAfDesc { get { return movieServoAfDesc; } set { movieServoAfDesc = value; } }
		public EdsPropertyDesc HiIsoSettingNoiseReductionDesc { get { return hiIsoSettingNoiseReductionDesc; } set { hiIsoSettingNoiseReductionDesc = value; } }
		public EdsPropertyDesc ContinuousAfDesc { get { return continuousAfDesc; } set { continuousAfDesc = value; } }

		/// <summary>
		/// HD root folder name
		/// </summary>
		public string HDDirectoryStructure
		{
			get { return hdDirectoryStructure; }
			set { hdDirectoryStructure = value; }
		}
		public List<string> HDDirectoryStructureList
		{
			get { return hdDirectoryStructureList; }
			set { hdDirectoryStructureList = value; }
		}
		public List<string> DataInputTransmission
		{
			get { return dataInputTransmission; }
			set { dataInputTransmission = value; }
		}

		/// <summary>
		/// 警告状態
		/// </summary>
		public uint WFTStatus
		{
			get { return wftStatus; }
			set { wftStatus = value; }
		}
		/// <summary>
		/// レンズ装着状態
		/// </summary>
		public uint LensStatus
		{
			get { return lensStatus; }
			set { lensStatus = value; }
		}
		public uint TempStatus
		{
			get { return tempStatus; }
			set { tempStatus = value; }
		}
		public uint JobStatus
		{
			get { return jobStatus; }
			set { jobStatus = value; }
		}
		/// <summary>
		/// 動画撮影
		/// </summary>
		public uint Record
		{
			get { return record; }
			set { record = value; }
		}
		/// <summary>
		/// Caller-maintained flag for mirror-up shooting. It is separate from the camera-reported
		/// mirrorUpStatus and from the virtual IsMirrorUp.
		/// </summary>
		public bool MirrorUp
		{
			get { return mirrorUp; }
			set { mirrorUp = value; }
		}
		public uint MirrorUpStatus
		{
			// Read-only here; only setProperty for 0x01000421 updates it.
			get { return mirrorUpStatus; }
		}
		public uint MovieSwStatus
		{
			get { return movieSwStatus; }
		}
		public uint OneshotRawOn
		{
			get { return oneshotRawOn; }
		}
		public EdsFocusInfo QuickAfFocusInfo
		{
			get { return quickAfFocusInfo; }
			set { quickAfFocusInfo = value; }
		}
		/// <summary>
		/// Groups a fixed set of AEMode codes. Example: AEMode 9 or 28 gives true; 3, 4 and the
		/// initial uint.MaxValue give false.
		/// </summary>
		public bool ImageMode
		{
			get
			{
				bool isImageMode = false;
				switch (AEMode)
				{
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
					case 14:
					case 15:
					case 19:
					case 22:
					case 23:
					case 24:
					case 25:
					case 26:
					case 27:
					case 28:
						isImageMode = true;
						break;
				}
				return isImageMode;
			}
		}
		public uint QuickReviewTime
		{
			get { return quickReviewTime; }
			set { quickReviewTime = value; }
		}
		public uint ShutterCounter
		{
			get { return shutterCounter; }
			set { shutterCounter = value; }
		}
		public uint PhotoStudioMode
		{
			get { return photoStudioMode; }
			set { photoStudioMode = value; }
		}
		/// <summary>
		/// Four-byte buffer. setProperty for 0x01000031 copies size bytes into it in place, so the
		/// payload must be at most 4 bytes unless the setter has supplied a larger array first.
		/// </summary>
		public byte[] SpecialOption
		{
			get { return specialOption; }
			set { specialOption = value; }
		}
		public uint EvfOutputDevice
		{
			get { return evfOutputDevice; }
			set { evfOutputDevice = value; }
		}
		public uint EvfMode
		{
			get { return evfMode; }
			set { evfMode = value; }
		}
		/// <summary>
		/// setProperty writes this field directly rather than through the setter, so a subclass
		/// that overrides nothing still sees updates here.
		/// </summary>
		public uint EvfViewType
		{
			get { return evfViewType; }
			set { evfViewType = value; }
		}
		public uint EvfDepthOfFieldPreview
		{
			get { return evfDepthOfFieldPreview; }
			set { evfDepthOfFieldPreview = value; }
		}
		public uint EvfSharpness
		{
			get { return evfSharpness; }
			set { evfSharpness = value; }
		}
		public int EvfWhiteBalance
		{
			get { return evfWhiteBalance; }
			// Stores the live-view white balance from 0x502 as a signed int, the same way WB is
			// stored.
			set { evfWhiteBalance = value; }
		}
		public int PreviousEvfWhiteBalance
		{
			get { return previousEvfWhiteBalance; }
			set { previousEvfWhiteBalance = value; }
		}
		public uint PreviousEvfColorTemperature
		{
			get { return previousEvfColorTemperature; }
			set { previousEvfColorTemperature = value; }
		}
		public uint EvfColorTemperature
		{
			get { return evfColorTemperature; }
			set { evfColorTemperature = value; }
		}
		public uint EvfMirrorDownStatus
		{
			get { return evfMirrorDownStatus; }
			set { evfMirrorDownStatus = value; }
		}
		public EdsUsersetData EvfClickWBCoeffs
		{
			get { return evfClickWBCoeffs; }
			set { evfClickWBCoeffs = value; }
		}
		public uint EvfExposureSimMode
		{
			get { return evfExposureSimMode; }
			set { evfExposureSimMode = value; }
		}
		public uint AloMode
		{
			get { return aloMode; }
			set { aloMode = value; }
		}
		public uint Aspect
		{
			get { return aspect; }
			set { aspect = value; }
		}
		public uint AEModeSelect
		{
			get { return aeModeSelect; }
			set { aeModeSelect = value; }
		}
		public int[] AEModeCustom
		{
			get { return aeModeCustom; }
			set { aeModeCustom = value; }
		}
		public uint MirrorUpSetting
		{
			get { return mirrorUpSetting; }
			set { mirrorUpSetting = value; }
		}
		public uint HilightTonePriority
		{
			get { return hilightTonePriority; }
			set { hilightTonePriority = value; }
		}
		public uint AfSelectFocusArea
		{
			get { return afSelectFocusArea; }
			set { afSelectFocusArea = value; }
		}
		public uint MovieRecVolume
		{
			get { return movieRecVolume; }
			set { movieRecVolume = value; }
		}
		public uint MovieRecVolumeLine
		{
			get { return movieRecVolumeLine; }
			set { movieRecVolumeLine = value; }
		}
		public uint WindCut
		{
			get { return windCut; }
			set { windCut = value; }
		}
		public EdsHDRSetting HDRSetting
		{
			get { return hdrSetting; }
			set { hdrSetting = value; }
		}
        /// <summary>
        /// 日付の範囲 
        /// </summary>
        public virtual DateTime MaxDate
        {
            // Fixed upper bound for date entry in the base class. It is virtual so that a model
            // class can give its own range.
            get
            {
                return new DateTime(2050, 12, 31, 23, 59, 59);
            }
        }
        public virtual DateTime MinDate
        {
            get
            {
                // Fixed lower bound matching MaxDate. Both are local constants and are not read
                // from the camera.
                return new DateTime(2005, 1, 1, 0, 0, 0);
            }
        }

        public virtual Size LargeJpegSize
        {
            // Base pixel dimensions for each recorded size. They are constants here, not values
            // read from the camera, and a model class overrides them as needed.
            get { return new Size(3888, 2592); }
        }
        public virtual Size MiddleJpegSize
        {
             get { return new Size(2816, 1880); }
        }

        public virtual Size Middle1JpegSize
        {
             get { return new Size(3456, 2304); }
        }

        public virtual Size Middle2JpegSize
        {
             get { return new Size(2816, 1880); }
        }

        public virtual Size SmallJpegSize
        { 
            get { return new Size(1936, 1288); }
        }

        public virtual Size Small2JpegSize
        {
             get { return new Size(1920, 1280); }
        }
        public virtual Size Small3JpegSize 
        {
             get { return new Size(720, 480); }
        }

        public virtual Size RawSize 
        {
             get { return new Size(3888, 2592); }
        }
        public virtual Size MiddleRawSize
        {
             // A 0x0 size is what the base class gives for this raw size.
             get { return new Size(0, 0); }
        }
        public virtual Size SmallRawSize 
        {
             get { return new Size(1936, 1288); }
        }
       
        /// <summary>
        /// FOCUS_CENTER_POS
        /// </summary>
        public virtual Point FocusCenterPoint
        {
            // Fixed point in sensor-image coordinates for the base class. It is virtual so that
            // model classes can supply their own centre.
            get { return new Point(1560, 1041); }
        }
 
        /// <summary>
        /// ISO制限詳細
        /// </summary>
        public virtual uint IsoValueL { get { return 64; } }
        /// <summary>
        /// Base ISO limit values. The three H1 to H3 entries are 0 here.
        /// </summary>
        public virtual uint IsoValueH { get { return 120; } }
        public virtual uint IsoValueH1 { get { return 0;  } }
        public virtual uint IsoValueH2 { get { return 0; } }
        public virtual uint IsoValueH3 { get { return 0; } }

        /// <summary>
        /// EVF zoom position step X 
        /// </summary>
        public virtual int EvfZoomStepX { get { return 128; } }
        /// <summary>
        /// EVF zoom position step Y 
        /// </summary>
        public virtual int EvfZoomStepY { get { return 384; } }


        /// <summary>
        /// Pure red (255,0,0) in the base class. It is virtual so that a model class can change it.
        /// </summary>
        public virtual Color colorJustFocusQuickAf { get { return Color.FromArgb(255, 0, 0); } }


        /// <summary>
        /// 描出コード情報
        /// </summary>
        private byte[] specialOption = new byte[4];

        /// <summary>
        /// Slot labels include the trailing colon, whereas GetVolumeInfo compares labels with the
        /// colon removed.
        /// </summary>
        public virtual string VolumeLabelSlot1 { get { return "CF:"; } }
        public virtual string VolumeLabelSlot2 { get { return "SD:"; } }

		/// <summary>
		/// Empty until the VolumeInfo setter supplies a list. With an empty list, GetVolumeInfo
		/// returns a default entry and IsMediaInCamera returns false.
		/// </summary>
		private List<EdsVolumeInfo> volumeInfo = new List<EdsVolumeInfo>(); 
		#endregion
		#region メソッド
		public List<EdsVolumeInfo> VolumeInfo
		{
			get { return volumeInfo; }
			set { volumeInfo = value; }
		}
		/// <summary>
		/// Matches the text before the first colon of path against each cached volume label.
		/// Returns the first match, or a default EdsVolumeInfo when there is no match.
		/// </summary>
		public EdsVolumeInfo GetVolumeInfo(string path)
		{
			EdsVolumeInfo info = new EdsVolumeInfo();
			// Example: "CF:/DCIM" has its colon at index 2, so the label "CF" is compared.
			int colonposition = path.IndexOf(':');
			// A path with no colon, or one that starts with a colon, skips the search and returns
			// the default entry.
			if (colonposition > 0)
			{
				string volumelabel = path.Substring(0, colonposition);
				for (int i = 0; i < volumeInfo.Count; i++)
				{
					// string.Compare without an ignore-case flag is case-sensitive, so "cf" does
					// not match "CF".
					if (0 == string.Compare(volumelabel, volumeInfo[i].szVolumeLabel))
					{
						info = volumeInfo[i];
						break;
					}
				}
			}
			return info;
		}

        /// <summary>
        /// UTCタイム(日時)
        /// </summary>
        public EdsTime UTCTime
        {
            get { return utcTime; }
            set { utcTime = value; }
        }
        /// <summary>
        /// タイムゾーン
        /// </summary>
        public uint TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }
        public EdsPropertyDesc TimeZoneDesc { get { return timeZoneDesc; } }
        /// <summary>
        /// サマータイム
        /// </summary>
        public uint SummerTime
        {
            get { return summerTime; }
            set { summerTime = value; }
        }

		/// <summary>
		/// ComtinuousAF by Zurich.
		/// </summary>
		public uint ContinuousAF 
		{
			get { return continuousAF; }
			set { continuousAF = value; }
		}

        /// <summary>
        /// MovieServoAF by Zurich.
        /// </summary>
        public uint MovieServoAf
        {
            get { return movieServoAf; }
            set { movieServoAf = value; }
        }

        /// <summary>
        /// Attenuator by Zurich.
        /// </summary>
        public uint Attenuator
        {
            get { return attenuator; }
            set { attenuator = value; }
        }

        /// <summary>
        /// HiIsoSettingNoiseReduction
        /// </summary>
        public uint HiIsoSettingNoiseReduction 
        {
            get { return hiIsoSettingNoiseReduction; }
            set { hiIsoSettingNoiseReduction = value; }
        }

        /// <summary>
        /// The base class knows no special properties and returns null for any name.
        /// </summary>
        public virtual object SpecialProperty(string specialProperty) { return null; }
  
        public virtual bool IsEditPSinLV 
        { 
            // Plain flag kept for callers. It is virtual so that a model class can change how it
            // is stored.
            get { return isEditPSinLV; } 
            set { isEditPSinLV = value; } 
        }

        /// <summary>
        /// SelnevelLogGamma
        /// </summary>
        public uint SelnevelLogGamma { get { return selnevelLogGamma; } }

        /// <summary>
        /// CreativeFilterのパラメータ
        /// </summary>
        public uint CreativeFilter { get { return evfCreativeFiltersKind; } }
        
        /// <summary>
        /// 操作対象のフォルダ
        /// </summary>
        public string SaveFolder 
        {
            get { return saveFolder; }
            set { saveFolder = value; }
        }

		/// <summary>
        /// 今後のサポート有無
        /// </summary>
        public virtual bool IsSupportDirectTransfer { get { return false; } }
        /// <summary>
        /// Capability flags with base defaults. Each model class overrides only the features it
        /// has, and callers use them to choose which properties to read or write.
        /// </summary>
        public virtual bool IsSupportBulb { get { return false; } }
        public virtual bool IsSupportMovie { get { return false; } }
        public virtual bool IsSupportVirtualMovieCtrl { get { return false; } }
        /// <summary>
        /// Is support AEModeMovie
        /// </summary>
        public virtual bool IsSupportAEModeMovie { get { return false; } }
        /// <summary>
        /// Is support Lens adjust
        /// </summary>
        public virtual bool IsSupportLensAdjust { get { return false; } }
        public virtual bool IsSupportDLO { get { return false;  } }
        public virtual bool IsSupportPresetParam { get { return false; } }
		/// <summary>
		/// Unlike most flags here, EFS, remote shooting, EU1, image-mode live-view auto-off and
		/// exposure-simulation selection default to true.
		/// </summary>
		public virtual bool IsSupportEFS { get { return true;  } }
		/// <summary>
		/// CinemaLensの試供状態
		/// </summary>
        public virtual bool IsSupportCinemaLens { get { return false; } }
        public virtual bool IsSupportPictureStyleDescDef { get { return false; } }
        public virtual bool IsSupportCiGWebServise { get { return false; } }
        public virtual bool IsSupportRemoteShooting { get { return true;  } }
        public virtual bool IsSupportAsymmetryUnsharpMask { get { return false; } }
        public virtual bool IsSupportPresetAsymmetryUnsharpMask { get { return false; } }
        public virtual bool IsSupportEU1 { get { return true; } }
        public virtual bool IsSupportImageModeLvAutoOff { get { return true; } }
        public virtual bool IsSupportSelectExpSim { get { return true; } }
        /// <summary>
        /// Type selectors return 0 in the base class, which callers treat as the default variant
        /// for each feature.
        /// </summary>
        public virtual int TypeOfWFT { get { return 0; } }
        public virtual int TypeOfRelease { get { return 0; } }
        /// <summary>
        /// The base value -1 matches no MovieControlType member below.
        /// </summary>
        public virtual int TypeOfMovieControl { get { return -1; } }
		/// <summary>
		/// movie Param type.
		/// 0.NormalType. (BRIRARIA 1D mark4, BRIRARIA40d).
		/// Not zero.MovieformatType.
		/// </summary>
		public virtual int TypeOfMovieParam { get { return 0; } }
        /// <summary>
        /// The type of frame(0:Skip, 1:Capture)
        /// </summary>
        public virtual int TypeOfMovieFrame { get { return 0; } }
        public virtual int TypeOfViewTypeSelect { get { return 0; } }
        public virtual int TypeOfZoomRect { get { return 0; } }
        /// <summary>
        /// The number of position for PortraitAspectHD5_31HD5_32HD5_33
        /// </summary>
        public virtual int TypeOfAspectData { get { return 0; } }
        public virtual int TypeOfAEModeIcon { get { return 0; } }
        public virtual int TypeOfPhotoInMovieFailureMsg { get { return 0; } }
        public virtual int TypeOfAFSelectFocusArea { get { return 0; } }
        public virtual int TypeOfMirrorUpSetting { get { return 0; } }
        public virtual int TypeOfHighLightTonePriority { get { return 0; } }
        public virtual int TypeOfRealTimeExposure { get { return 0; } }
        public virtual int TypeOfHistogram { get { return 0; } }
        public virtual int TypeOfMultiAspectLvImage { get { return 0; } }
        public virtual int TypeOfAFButtonSwapMessage { get { return 0; } }
        public virtual int TypeOfUserDefaultPictureStyle { get { return 0; } }
        public virtual int TypeOfDirectTransfer { get { return 0; } }
        public virtual int TypeOfHdrSetting { get { return 0; } }
        public virtual int TypeOfLevel { get { return 0; } }
        public virtual int TypeOfEvfAFString { get { return 0; } }
        public virtual int TypeOfMovieRecConnectPTPIP { get { return 0; } }
        public virtual int TypeOfMovieContainer { get { return 0; } }
        public virtual bool IsSupportMyMenu { get { return false; } }
        /// <summary>
        /// Base battery gauge segment count. Model classes can override it.
        /// </summary>
        public virtual int BatterySegment { get { return 2; } }
        public virtual bool IsDriveModeLowIcon { get { return true; } }
        public virtual bool IsMultiManualWhiteBalance { get { return false; } }
        /// <summary>
        /// 露出補正ボタンによる2段設定 
        /// </summary>
        public virtual bool IsExposureComp2Step { get { return false; } }
		/// <summary>
		/// 現像パラメータのサポートの有無
		/// </summary>
		public virtual bool IsSupportDevelopParam { get { return false; } }
        /// <summary>
        /// ピクチャースタイルのサポートの有無
        /// </summary>
        public virtual bool IsSupportPictureStyle { get { return false; } }
        public virtual bool IsSupportPictureStyleAuto { get { return false; } }
        /// <summary>
		/// カスタムWBのサポートの有無
		/// </summary>
		public virtual bool IsSupportCustomWB { get { return false; } }
		/// <summary>
		/// カラーマトリクスのサポートの有無
		/// </summary>
		public virtual bool IsSupportColorMatrix { get { return false; } }
        /// <summary>
        /// ＪＰＥＧ画質のサポート有無
        /// </summary>
        public virtual bool IsSupportJpegQuality { get { return false; } }
        /// <summary>
		/// ホワイトバランスシフトのサポートの有無
		/// </summary>
		public virtual bool IsSupportWhiteBalanceShift { get { return false; } }
		/// <summary>
		/// マニュアルホワイトバランスのサポートの有無
		/// </summary>
		public virtual bool IsSupportManualWhiteBalance { get { return false; } }
		/// <summary>
		/// カメラオーナー設定のサポートの有無
		/// </summary>
		public virtual bool IsSupportOwnerName { get { return false; } }
		/// <summary>
		/// コピーライト設定のサポートの有無
		/// </summary>
		public virtual int TypeOfCopyright { get { return 0; } }
        /// <summary>
        /// 日付/時刻パラメータのサポートの有無
        /// </summary>
        public virtual bool IsSupportDateTime { get { return false; } }
        /// <summary>
		/// メモリーカード初期化のサポートの有無
		/// </summary>
		public virtual bool IsSupportFormatCard { get { return false; } }
		/// <summary>
		/// 個別機能設定のサポートの有無
		/// </summary>
		public virtual bool IsSupportPersonalFunction { get { return false; } }
		/// <summary>
		/// LiveViewのサポートの有無を示す。
		/// </summary>
		public virtual bool IsSupportLiveView { get { return false; } }
        public virtual bool IsSupportFirmwareVersion { get { return false; } }
        /// <summary>
		/// 画像転送の表題設定のサポートの有無
		/// </summary>
		public virtual bool IsSupportTransferCaption { get { return false; } }
        /// <summary>
        /// BGM設定
        /// </summary>
        public virtual bool IsSupportBGM { get { return false; } }
		/// <summary>
		/// 外部アスペクト設定機能のサポート有無
		/// </summary>
		public virtual bool IsSupportAspect { get { return false; } }
		/// <summary>
		/// マルチ測光のサポートの有無
		/// </summary>
		public virtual bool IsSupportMeteringTvAv { get { return false; } }
		
		/// <summary>
		/// オートブラケットのサポートの有無
		/// </summary>
		public virtual bool IsSupportAEB { get { return false; } }
		
		/// <summary>
		/// オートブラケットのタイプのサポートの有無
		/// </summary>
		public virtual bool IsSupportAEBType { get { return false; } }
		
		/// <summary>
		/// 内蔵フラッシュ設定
		/// </summary>
		public virtual bool IsSupportStroboSetting { get { return false; } }
		
		/// <summary>
		/// ワイヤレスフラッシュ撮影設定
		/// </summary>
		public virtual bool IsSupportStroboWirelessSetting { get { return false; } }
		
		/// <summary>
		/// ストロボ発光制御
		/// </summary>
		public virtual bool IsSupportStroboFiringSetting { get { return false; } }
		
		/// <summary>
		/// 内蔵フラッシュのポップアップ情報
		/// </summary>
		public virtual bool IsSupportStroboPopup { get { return false; } }
        /// <summary>
        /// 内蔵フラッシュ制御情報
        /// </summary>
        public virtual bool IsSupportStroboBuiltinSetting { get { return false; } }
        public virtual bool IsSupportStroboSetting2 { get { return false; } }
        public virtual bool IsSupportAfExecuteMode { get { return false; } }
		/// <summary>
		/// ミラーアップ設定項目
		/// </summary>
		public virtual bool IsSupportMirrorUpSetting { get { return false; } }
		/// <summary>
		/// LV画面撮影受付モード設定（パススルー）
		/// </summary>
		public virtual bool IsSupportImageModeLvSetting { get { return false; } }
		/// <summary>
		/// 無音撮影用テスト撮影
		/// </summary>
		public virtual bool IsSupportSilentModeTestShot { get { return false; } }
		/// <summary>
		/// 部分ダウンロード位置情報
		/// </summary>
		public virtual bool IsSupportPartialDownloadEx { get { return false; } }
		/// <summary>
		/// PC HDDの空き容量が少なくなった場合のStillImageエラー＋UILOCK報告設定
		/// </summary>
		public virtual bool IsSupportPCHDDCapacityAutoUILock { get { return false; } }
        /// <summary>
        /// プラスアルファ機能
        /// </summary>
        public virtual bool IsSupportBasicPlusFunction { get { return false; } }
        public virtual bool IsSupportSyncEndLiveView { get { return false; } }
        public virtual bool IsSupportRating { get { return false; } }
		public virtual bool IsSupportDispInfo { get { return false; } }
        public virtual bool IsSupportAudioLevel { get { return false; } }
        public virtual bool IsSupportWorldtime { get { return false; } }
        public virtual bool IsSupportRemoteSelfTimerShooting { get { return false; } }
        public virtual bool IsSupportHDRSetting { get { return false; } }
        public virtual bool IsSupportAllExpSimOFF { get { return false; } }
        public virtual bool IsSupportRollingPitchingLevel { get { return false; } }
        public virtual bool IsSupportSaveWBDFile { get { return false; } }
        public virtual bool IsSupportImageClippingRect { get { return false; } }
        public virtual bool IsSupportLvMeteringModeSetting { get { return false; } }
        public virtual bool IsSupportContinuousAF { get { return false; } }
        public virtual bool IsSupportMovieServoAF { get { return false; } }
        public virtual bool IsSupportAttenuator { get { return false; } }
        public virtual bool IsSupportMultiTvAF { get { return false; } }
        public virtual bool IsSupportCameraSupportCheck { get { return false; } }
		public virtual bool IsSupportSelnevelLog { get { return false; } }
        public virtual bool IsSupportPSEdit { get { return false; } }
        public virtual bool IsSupportLVCreativeFilters { get { return false; } }
        public virtual bool IsSupportOnlyStillImage { get { return false; } }
        /// <summary>
        /// このアプリのキャプチャペインにプロパティを表示するかのフラグ
        /// </summary>
        public virtual bool IsDPlus { get { return true; } }
        /// <summary>
        /// Number of bracket 
        /// </summary>
        public virtual uint MaxBracketValue { get { return 3; } }
        #endregion
        #region イベント
        /// <summary>
        /// The events below are raised only from this class's notify methods, OpenSession,
        /// CloseSession, DownloadProperty and DownloadPropertyDesc. Each is invoked synchronously
        /// on the calling thread.
        /// </summary>
        public event System.EventHandler ShutDown;
        public event System.EventHandler SessionOpened;
        public event System.EventHandler SessionClosed;
        public event System.EventHandler CaptureClosing;
        public event System.EventHandler CaptureClosed;
        /// <summary>
        /// Raised by DownloadPropertyDesc after a successful read, whether or not setPropertyDesc
        /// kept the description.
        /// </summary>
        public event PropertyDescChangedEventHandler PropertyDescChanged;
        /// <summary>
        /// Raised by DownloadProperty after a successful read, and by notifyPropertyChanged with
        /// whatever arguments the caller builds.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public event ErrorEventHandler Error;
        public event WarningEventHandler Warning;
        public event UILockedEventHandler UILocked;
        public event WillSoonShutDownEventHandler WillSoonShutDown;
        #endregion
        #region プロパティ値の保持
        /// <summary>
        /// 保持しているプロパティ値を取得する
        /// </summary>
        /// <param name="propertyID">プロパティＩＤ</param>
        /// <param name="param">追加情報</param>
        /// <returns>プロパティ値</returns>
        public virtual object getProperty(uint propertyID, int param)
        {
            // Maps a property ID, plus param for multi-slot IDs, to the cached value, boxed as
            // object. IDs that share one value ignore param.
            switch (propertyID)
            {
                case 0x400:
                    return AEMode;
                case 0x406:
                    return Tv;
                case 0x405:
                    return Av;
                case 0x402:
                    return Iso;
                case 0x403:
                    return MeteringMode;
                case 0x407:
                    return ExposureCompensation;
                case 0x0100041C:
                    return BrightnessOfCA;
                case 0x106:
                    return WB;
                case 0x107:
                    return colorTemperature;
                case 0x401:
                    return DriveMode;
                case 0x8:
                    return BatteryLevel;
                case 0x10:
                    return BatteryQuality;
                case 0x40A:
                    return AvailableShots;
                case 0x404:
                    return afMode;
                case 0x50E:
                    return evfAfMode;
                case 0x41B:
                    return programShift;
                case 0x01000512:
                    return evfMovieSize;
                case 0x108:
                    return wbShift;
                case 0x100:
                    return imageQuality;
                case 0x114:
                    // Style slots use param 0 for the current style and 33 to 35 for the three
                    // user styles. Any other param falls through to return null.
                    if (param == 0) return PictureStyle;
                    if (param == 33) return PictureStyleUser1;
                    if (param == 34) return PictureStyleUser2;
                    if (param == 35) return PictureStyleUser3;
                    break;
                case 0x101:
                    // JPEG quality slots are selected by param: 0, 5, 6 and 2 map to Large,
                    // Middle1, Middle2 and Small. Any other param returns null.
                    if (param == 0) return JpegQualityLarge;
                    if (param == 5) return JpegQualityMiddle1;
                    if (param == 6) return JpegQualityMiddle2;
                    if (param == 2) return JpegQualitySmall;
                    break;
                case 0x01000001:
                    return ModelID;
                case 0x40B:
                    return BracketMode;
                case 0x40E:
                    return AEBracket;
                case 0xB:
                    return SaveTo;
                case 0x7:
                    return FirmVersion;
                case 0x4:
                    return OwnerName;
                case 0x418:
                    return Artist;
                case 0x419:
                    return Copyright;
                case 0x2:
                    return ProductName;
                // Case labels mix literal IDs and EDSDK constants. Every label must be distinct,
                // or the switch will not compile.
                case EDSDK.PropID_LensName:
                    return LensName;
                case EDSDK.PropID_LensID:
                    return LensID;
                case 0x6:
                    return DateTime;
                case 0x01000013:
                    return BatteryName;
                case 0xC:
                    return currentStorage;
                case 0xD:
                    return currentFolder;
                case EDSDK.PropID_Evf_OutputDevice:
                    return EvfOutputDevice;
                case 0x501:
                    return EvfMode;
                case 0x01000513:
                    return EvfViewType;
                case 0x502:
                    return EvfWhiteBalance;
                case 0x503:
                    return EvfColorTemperature;
                case 0x01000505:
                    return EvfSharpness;
                case 0x504:
                    return EvfDepthOfFieldPreview;
                case 0x01000514:
                    return EvfMirrorDownStatus;
                case 0x01000506:
                    return EvfClickWBCoeffs;
                case 0x01000201:
                    if (param == 1) return pcWBData1;
                    if (param == 2) return pcWBData2;
                    if (param == 3) return pcWBData3;
                    if (param == 4) return pcWBData4;
                    if (param == 5) return pcWBData5;
                    break;
                case 0x01000204:
                    // Params 0 and 1 both return the same manual WB data, although setProperty
                    // stores it only for param 0.
                    if (param == 0) return manualWbData1;
                    if (param == 1) return manualWbData1;
                    break;
                case 0x01000203:
                    if (param == 33) return pictureStyleUserParam1;
                    if (param == 34) return pictureStyleUserParam2;
                    if (param == 35) return pictureStyleUserParam3;
                    break;
                case 0x115:
                    if (param == 129) return pictureStyleStandardDesc;
                    if (param == 130) return pictureStylePortraitDesc;
                    if (param == 131) return pictureStyleLandscapeDesc;
                    if (param == 132) return pictureStyleNeutralDesc;
                    if (param == 133) return pictureStyleFaithfulDesc;
                    if (param == 134) return pictureStyleMonochroDesc;
                    if (param == 33) return pictureStyleUser1Desc;
                    if (param == 34) return pictureStyleUser2Desc;
                    if (param == 35) return pictureStyleUser3Desc;
                    if (param == 135) return pictureStyleAutoDesc;
                    break;
                case 0xE:
                    return myMenu;
                case 0x20:
                    return hdDirectoryStructure;
                case 0x01000021:
                    return WFTStatus;
                case EDSDK.PropID_Record:
                    return record;
                case 0x416:
                    return LensStatus;
                case 0x01000415:
                    return TempStatus;
                case 0xF:
                    return QuickReviewTime;
                case 0x01000022:
                    return ShutterCounter;
                case EDSDK.PropID_NotSupportP:
                    return PhotoStudioMode;
                case 0x01000031:
                    return SpecialOption;
                case 0x01000210:
                    return pictureStyleLutParam;
                case EDSDK.PropID_LensControlParam:
                    return lensAdjustParam;
                case 0x0100050D:
                    return evfExposureSimMode;
                case EDSDK.PropID_DloStatus:
                    return presetLensAdjustParams;
                case EDSDK.PropID_DloListSDData:
                    return imageRecoveryList;
                case 0x01000453:
                    return imageRecoveryListEx;
                case 0x104:
                    return QuickAfFocusInfo;
                case 0x01000517:
                    return stroboFiring;
                case 0x01000515:
                    return stroboSetting;
                case 0x01000516:
                    return stroboWirelessSetting;
                case 0x01000420:
                    return stroboChargingStatus;
                case 0x0100041F:
                    return aloMode;
                case 0x01000421:
                    return mirrorUpStatus;
                case 0x01000422:
                    return movieSwStatus;
                case 0x01000423:
                    return movieParam;
                case 0x01000425:
                    return aeModeMovie;
                case 0x01000014:
                    return errorNum;
                case 0x01000431:
                    return aspect;
                case 0x01000432:
                    return stroboDispState;
                case 0x117:
                    return ettl2Mode;
                case 0x01000434:
                    return builtinStroboMode;
                case 0x436:
                    return aeModeSelect;
                case 0x01000437:
                    return aeModeCustom;
                case 0x01000438:
                    return mirrorUpSetting;
                case 0x01000439:
                    return hilightTonePriority;
                case 0x0100043A:
                    return afSelectFocusArea;
                case 0x01000427:
                    return movieSoundRecord;
                case 0x01000428:
                    return movieRecVolume;
                case 0x01000440:
                    return movieRecVolumeLine;
                case 0x01000429:
                    return windCut;
                case 0x0100043B:
                    return hdrSetting;
                case 0x01000016:
                    return utcTime;
                case 0x01000018:
                    return summerTime;
                case 0x01000017:
                    return timeZone;
                case 0x0100043C:
                    return aebracketType;
                case 0x0100043D:
                    return hiIsoSettingNoiseReduction;
                case 0x0100043E:
                    return movieServoAf;
                case 0x0100043F:
                    return attenuator;
                case 0x01000433:
                    return continuousAF;
                case 0x01000019:
                    return selnevelLogGamma;
                case 0x01000224:
                    return gpsLogNum;
                case 0x01000225:
                    return gpsDeviceActive;
                case 0x0100050F:
                    return evfCreativeFiltersKind;
                case 0x0100044A:
                    // The lens exchange history struct is returned by value, so the caller gets a
                    // copy.
                    return lensExHistory;
            }
            // Unknown IDs return null, and so do known IDs whose param matches no slot.
            // setProperty stores some IDs that are not listed here, such as 0x3, so
            // DownloadProperty reports null for them.
            return null;
        }

        /// <summary>
        /// 取得したプロパティ値を保持する
        /// </summary>
        /// <param name="propertyID">プロパティＩＤ</param>
        /// <param name="param">追加情報</param>
        /// <param name="ptr">データ</param>
        /// <param name="size">サイズ</param>
        public virtual void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            // Decodes the unmanaged buffer filled by DownloadProperty. Every branch must copy data
            // out before returning, because the caller frees ptr right after this call. IDs not
            // listed are ignored.
            switch (propertyID)
            {
                case 0x400:
                    // Each scalar is read as a 4-byte value from the start of the buffer, whatever
                    // size was reported.
                    AEMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    // Storing AEMode 20 resets the two saved live-view white-balance values to
                    // their -1 and 0 sentinels.
                    if (AEMode == 20)
                    {
                        previousEvfWhiteBalance = -1;
                        previousEvfColorTemperature = 0;
                    }
                    break;
                case 0x406:
                    Tv = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x405:
                    Av = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x402:
                    Iso = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x403:
                    MeteringMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x407:
                    ExposureCompensation = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x0100041C:
                    BrightnessOfCA = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x106:
                    // White balance is read as a signed int, unlike most other scalars here.
                    WB = (int)Marshal.PtrToStructure(ptr, typeof(int));
                    break;
                case 0x107:
                    ColorTemperature = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x401:
                    DriveMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x8:
                    BatteryLevel = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x10:
                    BatteryQuality = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x40A:
                    AvailableShots = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x404:
                    AFMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x50E:
                    EvfAFMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x41B:
                    ProgramShift = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000512:
                    EvfMovieSize = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x114:
                    {
                        uint style = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                        if (param == 0) PictureStyle = style;
                        if (param == 33) PictureStyleUser1 = style;
                        if (param == 34) PictureStyleUser2 = style;
                        if (param == 35) PictureStyleUser3 = style;
                    }
                    break;
                case 0x01000001:
                    ModelID = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x3:
                    BodyID = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x40B:
                    BracketMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x40E:
                    AEBracket = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0xB:
                    SaveTo = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x100:
                    ImageQuality = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x101:
                    {
                        uint quality = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                        if (param == 0) JpegQualityLarge = quality;
                        if (param == 5) JpegQualityMiddle1 = quality;
                        if (param == 6) JpegQualityMiddle2 = quality;
                        if (param == 2) JpegQualitySmall = quality;
                    }
                    break;
                case 0x7:
                    // Strings are read as ANSI text up to the first null byte, so the size
                    // argument does not limit them.
                    FirmVersion = Marshal.PtrToStringAnsi(ptr);
                    break;
                case 0x4:
                    OwnerName = Marshal.PtrToStringAnsi(ptr);
                    break;
                case 0x418:
                    Artist = Marshal.PtrToStringAnsi(ptr);
                    break;
                case 0x419:
                    Copyright = Marshal.PtrToStringAnsi(ptr);
                    break;
                case 0x2:
                    ProductName = Marshal.PtrToStringAnsi(ptr);
                    break;
                case 0x01000013:
                    BatteryName = Marshal.PtrToStringAnsi(ptr);
                    break;
                case EDSDK.PropID_LensName:
                    LensName = Marshal.PtrToStringAnsi(ptr);
                    break;
                case EDSDK.PropID_LensID:
                    LensID = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0xC:
                    currentStorage = Marshal.PtrToStringAnsi(ptr);
                    break;
                case 0xD:
                    currentFolder = Marshal.PtrToStringAnsi(ptr);
                    break;
                case 0x6:
                    DateTime = (EdsTime)Marshal.PtrToStructure(ptr, typeof(EdsTime));
                    break;
                case EDSDK.PropID_Evf_OutputDevice:
                    EvfOutputDevice = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x501:
                    EvfMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000513:
                    evfViewType = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x502:
                    EvfWhiteBalance = (int)Marshal.PtrToStructure(ptr, typeof(int));
                    break;
                case 0x503:
                    EvfColorTemperature = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000505:
                    EvfSharpness = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x504:
                    EvfDepthOfFieldPreview = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000514:
                    EvfMirrorDownStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000506:
                    EvfClickWBCoeffs = EDSDK.MarshalPtrToUsersetData(ptr);
                    break;
                case 0x108:
                    // Copies size/4 ints into the existing two-slot array. An 8-byte payload fills
                    // both slots.
                    Marshal.Copy(ptr, WBShift, 0, size / 4);
                    break;
                case 0x01000201:
                    // Each user WB slot 1 to 5 is decoded by EDSDK.MarshalPtrToUsersetData. Any
                    // other param stores nothing.
                    if (param == 1) pcWBData1 = EDSDK.MarshalPtrToUsersetData(ptr);
                    if (param == 2) pcWBData2 = EDSDK.MarshalPtrToUsersetData(ptr);
                    if (param == 3) pcWBData3 = EDSDK.MarshalPtrToUsersetData(ptr);
                    if (param == 4) pcWBData4 = EDSDK.MarshalPtrToUsersetData(ptr);
                    if (param == 5) pcWBData5 = EDSDK.MarshalPtrToUsersetData(ptr);
                    break;
                case 0x01000204:
                    // Only param 0 is stored, even though getProperty also answers param 1 from
                    // this same field.
                    if (param == 0) manualWbData1 = EDSDK.MarshalPtrToUsersetData(ptr);
                    break;
                case 0x01000203:
                    if (param == 33) pictureStyleUserParam1 = EDSDK.MarshalPtrToUsersetData(ptr);
                    if (param == 34) pictureStyleUserParam2 = EDSDK.MarshalPtrToUsersetData(ptr);
                    if (param == 35) pictureStyleUserParam3 = EDSDK.MarshalPtrToUsersetData(ptr);
                    break;
                case 0x115:
                    // Params 129 to 135 and 33 to 35 each select one description struct. The first
                    // branch goes through the property setter and the others write the fields
                    // directly, with the same effect.
                    if (param == 129) PictureStyleStandardDesc = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
                    if (param == 130) pictureStylePortraitDesc = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
                    if (param == 131) pictureStyleLandscapeDesc = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
                    if (param == 132) pictureStyleNeutralDesc = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
                    if (param == 133) pictureStyleFaithfulDesc = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
                    if (param == 134) pictureStyleMonochroDesc = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
                    if (param == 33) pictureStyleUser1Desc = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
                    if (param == 34) pictureStyleUser2Desc = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
                    if (param == 35) pictureStyleUser3Desc = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
                    if (param == 135) pictureStyleAutoDesc = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
                    break;
                case 0xE:
                    {
                        // Element count comes from the byte size. For example, a 20-byte payload
                        // makes a five-entry menu array.
                        int count = size / 4;
                        myMenu = new int[count];
                        Marshal.Copy(ptr, MyMenu, 0, count);
                    }
                    break;
                case 0x20:
                    // Param 0 sets the single root folder name and leaves the list untouched.
                    if (param == 0)
                    {
                        hdDirectoryStructure = Marshal.PtrToStringAnsi(ptr);
                        break;
                    }
                    // Param 1 starts a new list, so a run of calls with params 1, 2, 3 builds a
                    // three-name list in that order.
                    if (param == 1)
                    {
                        hdDirectoryStructureList = new List<string>();
                    }
                    // Params other than 0 and 1 append to the current list without clearing it.
                    hdDirectoryStructureList.Add(Marshal.PtrToStringAnsi(ptr));
                    break;
                case 0x01000050:
                    // A param at or beyond the current count appends at the end, not at that
                    // index. For example, with two entries, param 5 becomes index 2.
                    if (dataInputTransmission.Count <= param)
                    {
                        dataInputTransmission.Add(Marshal.PtrToStringAnsi(ptr));
                    }
                    else
                    {
                        dataInputTransmission[param] = Marshal.PtrToStringAnsi(ptr);
                    }
                    break;
                case 0x01000021:
                    WFTStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case EDSDK.PropID_Record:
                    record = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x416:
                    LensStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000415:
                    TempStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0xF:
                    QuickReviewTime = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000022:
                    ShutterCounter = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case EDSDK.PropID_NotSupportP:
                    PhotoStudioMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000031:
                    // Copies size bytes into the existing SpecialOption array instead of
                    // reallocating it.
                    Marshal.Copy(ptr, SpecialOption, 0, size);
                    break;
                case 0x01000210:
                    // Variable-length blobs such as this one get a fresh array of exactly size
                    // bytes, so references handed out earlier keep their old data.
                    pictureStyleLutParam = new byte[size];
                    Marshal.Copy(ptr, pictureStyleLutParam, 0, size);
                    break;
                case 0x104:
                    QuickAfFocusInfo = (EdsFocusInfo)Marshal.PtrToStructure(ptr, typeof(EdsFocusInfo));
                    break;
                case EDSDK.PropID_LensControlParam:
                    lensAdjustParam = new byte[size];
                    Marshal.Copy(ptr, lensAdjustParam, 0, size);
                    break;
                case EDSDK.PropID_DloStatus:
                    presetLensAdjustParams = new byte[size];
                    Marshal.Copy(ptr, presetLensAdjustParams, 0, size);
                    break;
                case EDSDK.PropID_DloListSDData:
                    imageRecoveryList = new byte[size];
                    Marshal.Copy(ptr, imageRecoveryList, 0, size);
                    break;
                case 0x01000453:
                    imageRecoveryListEx = new byte[size];
                    Marshal.Copy(ptr, imageRecoveryListEx, 0, size);
                    break;
                case 0x0100050D:
                    evfExposureSimMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000517:
                    stroboFiring = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000515:
                    stroboSetting = new byte[size];
                    Marshal.Copy(ptr, stroboSetting, 0, size);
                    break;
                case 0x01000516:
                    stroboWirelessSetting = new byte[size];
                    Marshal.Copy(ptr, stroboWirelessSetting, 0, size);
                    break;
                case 0x01000420:
                    stroboChargingStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x0100041F:
                    aloMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000421:
                    mirrorUpStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000422:
                    movieSwStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000423:
                    movieParam = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000424:
                    oneshotRawOn = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000425:
                    aeModeMovie = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000014:
                    errorNum = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000431:
                    aspect = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000432:
                    stroboDispState = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x117:
                    ettl2Mode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000434:
                    builtinStroboMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x436:
                    aeModeSelect = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000437:
                    // Copies size/4 ints into the existing three-slot array. A 12-byte payload
                    // fills it.
                    Marshal.Copy(ptr, aeModeCustom, 0, size / 4);
                    break;
                case 0x01000438:
                    mirrorUpSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000439:
                    hilightTonePriority = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x0100043A:
                    afSelectFocusArea = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000427:
                    movieSoundRecord = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000428:
                    movieRecVolume = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000440:
                    movieRecVolumeLine = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000429:
                    windCut = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x0100043B:
                    // Structured values are unmarshalled with the layout of their managed type, so
                    // the buffer must match that struct.
                    hdrSetting = (EdsHDRSetting)Marshal.PtrToStructure(ptr, typeof(EdsHDRSetting));
                    break;
                case 0x01000016:
                    utcTime = (EdsTime)Marshal.PtrToStructure(ptr, typeof(EdsTime));
                    break;
                case 0x01000017:
                    timeZone = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000018:
                    summerTime = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000019:
                    selnevelLogGamma = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x0100043C:
                    aebracketType = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x0100043D:
                    hiIsoSettingNoiseReduction = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x0100043E:
                    movieServoAf = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x0100043F:
                    attenuator = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000433:
                    continuousAF = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000224:
                    gpsLogNum = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000225:
                    gpsDeviceActive = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x01000226:
                    gpsLogCtrl = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x0100050F:
                    evfCreativeFiltersKind = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
                    break;
                case 0x0100044A:
                    // Last known ID. The switch has no default branch, so other IDs fall through
                    // silently.
                    lensExHistory = (EdsLensExchangeHistory)Marshal.PtrToStructure(ptr, typeof(EdsLensExchangeHistory));
                    break;
            }
        }

        /// <summary>
        /// 取得したプロパティDescriptionを保持する
        /// </summary>
        /// <param name="propertyID">プロパティＩＤ</param>
        /// <param name="desc">Description</param>
        public virtual void setPropertyDesc(uint propertyID, EdsPropertyDesc desc)
        {
            // Stores only the descriptions listed below. An ID missing here, such as 0x404, is
            // still reported by DownloadPropertyDesc through its event but is not cached.
            switch (propertyID)
            {
                case 0x400:
                    AEModeDesc = desc;
                    break;
                case 0x406:
                    TvDesc = desc;
                    break;
                case 0x405:
                    AvDesc = desc;
                    break;
                case 0x402:
                    IsoDesc = desc;
                    break;
                case 0x403:
                    MeteringModeDesc = desc;
                    break;
                case 0x407:
                    ExposureCompensationDesc = desc;
                    break;
                case 0x0100041C:
                    BrightnessOfCADesc = desc;
                    break;
                case 0x100:
                    ImageQualityDesc = desc;
                    break;
                case 0x106:
                    WhiteBalanceDesc = desc;
                    break;
                case 0x107:
                    ColorTemperatureDesc = desc;
                    break;
                case 0xB:
                    SaveToDesc = desc;
                    break;
                case 0x41B:
                    ProgramShiftDesc = desc;
                    break;
                case 0xE:
                    MyMenuDesc = desc;
                    break;
                case 0x50E:
                    evfAfModeDesc = desc;
                    break;
                case 0x40E:
                    AEBracketDesc = desc;
                    break;
                case 0x0100041F:
                    aloModeDesc = desc;
                    break;
                case 0x401:
                    driveModeDesc = desc;
                    break;
                case 0x01000423:
                    movieParamDesc = desc;
                    break;
                case 0x01000431:
                    aspectDesc = desc;
                    break;
                case 0x01000425:
                    aeModeMovieDesc = desc;
                    break;
                case 0x01000427:
                    movieSoundRecordDesc = desc;
                    break;
                case 0x436:
                    aeModeSelectDesc = desc;
                    break;
                case 0x01000016:
                    utcTimeDesc = desc;
                    break;
                case 0x01000017:
                    timeZoneDesc = desc;
                    break;
                case 0x01000018:
                    summerTimeDesc = desc;
                    break;
                case 0x01000429:
                    windCutDesc = desc;
                    break;
                case 0x01000226:
                    gpsLogCtrlDesc = desc;
                    break;
                case 0x01000438:
                    mirrorUpSettingDesc = desc;
                    break;
                case 0x0100043F:
                    attenuatorDesc = desc;
                    break;
                case 0x0100043E:
                    movieServoAfDesc = desc;
                    break;
                case 0x0100043D:
                    hiIsoSettingNoiseReductionDesc = desc;
                    break;
                case 0x01000433:
                    continuousAfDesc = desc;
                    break;
            }
        }

        /// <summary>
        /// カメラポインタを解放する
        /// </summary>
        public void Dispose()
        {
            // Releases the handle and resets it to IntPtr.Zero. Later SDK calls in this class then
            // receive a zero camera reference.
            EDSDK.EdsRelease(camera);
            camera = IntPtr.Zero;
        }
        #endregion
        #region Notify

        public void notifyShutDown(EventArgs e)
        {
            // Each notify method checks for subscribers before invoking, so raising an event with
            // no handlers does nothing.
            if (ShutDown != null)
                ShutDown(this, e);
        }
        public void notifyCaptureClosing(EventArgs e) 
        {
            if (CaptureClosing != null)
                CaptureClosing(this, e);
        }

        public void notifyCaptureClosed(EventArgs e)
        {
            if (CaptureClosed != null)
                CaptureClosed(this, e);
        }
        public void notifyPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        public void notifyWillSoonShutDown(WillSoonShutDownEventArgs e)
        {
            if (WillSoonShutDown != null)
                WillSoonShutDown(this, e);
        }

        public void notifyError(ErrorEventArgs e)
        {
            if (Error != null)
                Error(this, e);
        }
      
        public void notifyWarning(WarningEventArgs e)
        {

            if (Warning != null)
                Warning(this, e);
        }
        /// <summary>
        /// Lock and unlock both raise the same UILocked event. Handlers tell them apart only by the
        /// arguments passed in.
        /// </summary>
        public void notifyUILock(UILockedEventArgs e)
        {
            if (UILocked != null)
                UILocked(this, e);
        }
        public void notifyUIUnLock(UILockedEventArgs e)
        {
            if (UILocked != null)
                UILocked(this, e);
        }
        #endregion
        #region カメラ操作
        /// <summary>
        /// カメラセッションを開く
        /// </summary>
        /// <returns>実行結果</returns>
        public virtual uint OpenSession()
        {
            // IsOpenSessioned is set and SessionOpened is raised only when the SDK returns
            // EDS_ERR_OK. A failure leaves both unchanged.
            uint err = EDSDK.EdsOpenSession(camera);
            if (err == EDSDK.EDS_ERR_OK) IsOpenSessioned = true; 
            if (err == EDSDK.EDS_ERR_OK && SessionOpened != null) SessionOpened(this, new EventArgs());
            return err;

        }

        /// <summary>
        /// カメラセッションを閉じる
        /// </summary>
        /// <returns>実行結果</returns>
        public virtual uint CloseSession()
        {
            // Even if closing fails, the flag is cleared and SessionClosed is raised, so listeners
            // always treat the session as closed.
            uint err = EDSDK.EdsCloseSession(camera);
            IsOpenSessioned = false; 
            if (SessionClosed != null) SessionClosed(this, new EventArgs());
            return err;
        }
        /// <summary>
		/// DT状態であるか
		/// </summary>
		public bool IsDT
		{
			get { return isDT; }
		}

		/// <summary>
		/// DT状態にする
		/// </summary>
		/// <returns>実行結果</returns>
		public virtual uint EnterDirectTransferMode()
		{
            // The mode flag follows the result of this command: true only on EDS_ERR_OK.
            uint err = EDSDK.EdsSendStatusCommand(
                camera,
                (uint)EnumEDSDK.StatusCommand.UI_ENTER_DIRECT_TRANSFER_MODE, 
                0);
            isDT = (err == EDSDK.EDS_ERR_OK);
            return err;
		}

		/// <summary>
		/// DT状態を解除する
		/// </summary>
		/// <returns>実行結果</returns>
		public virtual uint ExitDirectTransferMode()
		{
			
            uint err = EDSDK.EdsSendStatusCommand(
                camera, 
                (uint)EnumEDSDK.StatusCommand.UI_EXIT_DIRECT_TRANSFER_MODE, 
                0);
            // Cleared before the result is returned, even if the exit command failed.
            isDT = false; 
            return err;
		}

		/// <summary>
		/// シャットダウンタイマーの延長
		/// </summary>
		/// <returns>実行結果</returns>
		public virtual uint ExtendShutDownTimer()
		{
			// err is always OK at this point, so the command (code 1, parameter 0) is always sent
			// and its result returned.
			uint err = EDSDK.EDS_ERR_OK;

			if (err == EDSDK.EDS_ERR_OK)
			{
				err = EDSDK.EdsSendCommand(camera, 1, 0);
			}
			
			return err;
		}

		/// <summary>
		/// 一時的にUILockする
		/// </summary>
		/// <returns>実行結果</returns>
		/// <remarks> 撮影直前の再生動画の停止などに使う</remarks>
		public virtual uint TemporaryLock()
		{
			// The base class does nothing and reports success. Model classes that need a brief
			// lock override this together with TemporaryUnLock.
			return EDSDK.EDS_ERR_OK;
		}

		/// <summary>
		/// 一時的にUILockをはずす
		/// </summary>
		/// <returns>実行結果</returns>
		/// <remarks> TemporaryLockと共にしか使用しない</remarks>
		public virtual uint TemporaryUnLock()
		{
			return EDSDK.EDS_ERR_OK;
		}

		/// <summary>
		/// UILockをかける
		/// </summary>
		/// <param name="inParam"></param>
		/// <returns></returns>
		public virtual uint UILock(int inParam)
		{
			// Refuses while the raw bulb flag is set, without touching lockCount or the camera.
			if (isBulb)
			{
				return EDSDK.EDS_ERR_DEVICE_BUSY;
			}

			// UI操作オフ
			uint err = EDSDK.EDS_ERR_OK;
			// Nested locking: when already locked, only the count goes up and the camera is not
			// contacted. For example, three calls give lockCount 3 with one UI_LOCK sent.
			if (lockCount > 0)
			{
				lockCount ++;
				return err;
			}

			// Enforces at least 1000 ms between a DEVICE_BUSY answer and the next UI_LOCK attempt.
			int tickCount = Environment.TickCount;

			long elapsed = 0;

			// Handles Environment.TickCount wrapping from positive to negative. Example:
			// lastBusyTime = int.MaxValue-200 and tickCount = int.MinValue+300 give 200+300 = 500,
			// so the lock is still refused.
			if ((tickCount < 0) && (lastBusyTime >= 0))
			{
				elapsed = (long)(int.MaxValue) - lastBusyTime;
			    elapsed += (tickCount - (long)int.MinValue);
			}
			else
			{
				// Normal case. Example: lastBusyTime 5000 with tickCount 5600 gives 600 (refused);
				// with tickCount 6200 it gives 1200 and the lock proceeds.
				elapsed = (long)tickCount - lastBusyTime;
			}

			if (elapsed < 1000)
			{
				return EDSDK.EDS_ERR_DEVICE_BUSY;
			}

			// inParam is passed unchanged to the SDK as the status command parameter.
			err = EDSDK.EdsSendStatusCommand(
				camera, 
		        (uint)EnumEDSDK.StatusCommand.UI_LOCK, 
		        inParam);

			// Only success starts the count at 1. Errors other than DEVICE_BUSY leave lockCount at
			// 0 and do not start the 1000 ms wait.
			if (err == EDSDK.EDS_ERR_OK)
			{
				lockCount=1;
			}
			else if (err == (uint)EnumEDSDK.Error.DEVICE_BUSY)
			{
				// Records when the camera reported busy, which starts the 1000 ms wait checked
				// above.
				lastBusyTime = Environment.TickCount;
			}

			return err;
		}

		/// <summary>
		/// UILockをはずす
		/// </summary>
		/// <param name="forced">強制フラグ</param>
		/// <returns></returns>
		public virtual uint UIUnLock(bool forced)
		{
			// Unlocking with no lock held is a no-op that returns OK and sends no command.
			uint err = EDSDK.EDS_ERR_OK;

			if (lockCount == 0)
			{
				return err;
			}

			// Forced unlock drops every nesting level with one UI_UNLOCK. For example, with
			// lockCount 3, one successful command sets it to 0.
			if (forced)
			{
				// 強制的にUIロックを外す（ロック中に他用途で利用する場合）
				if (lockCount > 0)
				{
					do 
					{
						err = EDSDK.EdsSendStatusCommand(
								camera,
								(uint)EnumEDSDK.StatusCommand.UI_UNLOCK,
								0);
						// The 100 ms pause follows every attempt, including the last one. The loop
						// repeats for as long as the camera answers DEVICE_BUSY.
						Thread.Sleep(100);
					} 
					while (err == (uint)EnumEDSDK.Error.DEVICE_BUSY);
					// A non-busy error leaves lockCount unchanged, so the object still counts the
					// UI as locked.
					if (err == EDSDK.EDS_ERR_OK)
					{
						lockCount = 0;
					}
				}
			}
			else
			{
				// 通常のUIロックはずし
				if (lockCount > 1)
				{
					// Inner levels are released locally. For example, from 3, two calls bring the
					// count to 1 and only the next call contacts the camera.
					lockCount --;
					return err;
				}

				// Same busy-retry loop as the forced path, with a 100 ms pause after each attempt.
				do 
				{
					err = EDSDK.EdsSendStatusCommand(
							camera,
							(uint)EnumEDSDK.StatusCommand.UI_UNLOCK,
							0);
					Thread.Sleep(100);
				} while (err == (uint)EnumEDSDK.Error.DEVICE_BUSY);		

				// On failure the count is reset to 1, so a later UIUnLock tries to release the
				// camera lock again.
				if (err != EDSDK.EDS_ERR_OK)
				{
					lockCount=1;
				}
				else
				{
					lockCount = 0;
				}
			}
			return err;
		}

		/// <summary>
		/// プロパティの取得
		/// </summary>
		/// <param name="propertyID">プロパティＩＤ</param>
		/// <param name="param">追加情報</param>
		/// <returns>実行結果</returns>
		public virtual uint DownloadProperty(uint propertyID, int param)
		{
			// Fetches one property in three steps: ask the size, read the data into a buffer of
			// that size, and pass the buffer to setProperty. The first failing step's error is
			// returned and the later steps are skipped.
			uint err = EDSDK.EDS_ERR_OK;
			int size = 0;
			EdsDataType type = new EdsDataType();
			if (propertyID == EDSDK.PropID_DloListSDData)
			{
				err = EDSDK.EDS_ERR_OK;
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				// The data type returned by the SDK is not used. setProperty decides how to decode
				// the buffer from propertyID alone.
				err = EDSDK.EdsGetPropertySize(camera, propertyID, param, out type, out size);
			}
			if (err == EDSDK.EDS_ERR_OK)
			{
				// The unmanaged buffer exists only during this block. setProperty must finish
				// copying before FreeHGlobal runs.
				IntPtr ptr = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(camera, propertyID, param, size, ptr);
				if (err == EDSDK.EDS_ERR_OK)
				{
					setProperty(propertyID, param, ptr, size);
				}
				// Freed whether or not the data read succeeded, since the buffer was allocated
				// once the size query succeeded.
				Marshal.FreeHGlobal(ptr);
			}
			// The event value comes from getProperty after setProperty has run, so it reflects the
			// freshly stored data. For array-backed IDs it is the cached array itself, not a copy.
			if (err == EDSDK.EDS_ERR_OK && PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyID, param, size, this.getProperty(propertyID, param)));

			return err;
		}

		/// <summary>
		/// プロパティDescriptionの取得
		/// </summary>
		/// <param name="propertyID">プロパティＩＤ</param>
		/// <returns>実行結果</returns>
		public virtual uint DownloadPropertyDesc(uint propertyID)
		{
			// Reads a description, stores it through setPropertyDesc if the ID is one it keeps,
			// and reports it through PropertyDescChanged. The SDK error is returned unchanged.
			uint err = EDSDK.EDS_ERR_OK;
			EdsPropertyDesc desc = new EdsPropertyDesc();

			if (err == EDSDK.EDS_ERR_OK)
			{
				err = EDSDK.EdsGetPropertyDesc(camera, propertyID, out desc);
			}
			if (err == EDSDK.EDS_ERR_OK)
			{
				setPropertyDesc(propertyID, desc);
			}
			// The event carries the description just read, even when setPropertyDesc did not cache
			// it.
			if (err == EDSDK.EDS_ERR_OK && PropertyDescChanged != null) PropertyDescChanged(this, new PropertyDescChangedEventArgs(propertyID, desc));
			
			return err;
		}

		/// <summary>
		/// プロパティの設定
		/// </summary>
		/// <param name="propertyID">プロパティＩＤ</param>
		/// <param name="param">追加情報</param>
		/// <param name="size">サイズ</param>
		/// <param name="data">データ</param>
		/// <returns>実行結果</returns>
		public virtual uint UploadProperty(uint propertyID, int param, int size, object data)
		{
			// Writes straight to the camera. The local cache changes only after a later
			// DownloadProperty, for example one triggered by a property-changed notice from the
			// camera.
			uint err = EDSDK.EDS_ERR_OK;
			// Reading IsBulb here can clear the bulb flag first if the cached settings no longer
			// allow bulb. In that case the upload goes ahead.
			if (IsBulb) err = (uint)EnumEDSDK.Error.DEVICE_BUSY;

			if (err == EDSDK.EDS_ERR_OK)
			{
				// size and data are passed unchanged to the SDK, so the caller must give the byte
				// size that matches the data.
				err = EDSDK.EdsSetPropertyData(camera, propertyID, param, size, data);
			}
			return err;
		}

		/// <summary>
		/// ダウンロードの開始
		/// </summary>
		/// <returns>実行結果</returns>
		public virtual uint StartDownloadSequence()
		{
			// Download sequences require a UI lock held through UILock. With lockCount 0 this
			// returns DEVICE_BUSY without contacting the camera.
			uint err = (uint)EnumEDSDK.Error.DEVICE_BUSY;

				if (lockCount == 0) return err;

			err = EDSDK.EdsSendStatusCommand(
					camera, 
					(uint)EnumEDSDK.StatusCommand.UI_Start_DownLoad_Sequence, 
					0);
	        
			return err;
		}

		/// <summary>
		/// ダウンロード終了
		/// </summary>
		/// <returns>実行結果</returns>
		public virtual uint EndDownloadSequence()
		{
			// Same rule as StartDownloadSequence: a lock must still be held, so call this before
			// the final UIUnLock.
			uint err = (uint)EnumEDSDK.Error.DEVICE_BUSY;
			if (lockCount == 0) return err;
			err = EDSDK.EdsSendStatusCommand(
					camera, 
					(uint)EnumEDSDK.StatusCommand.UI_End_DownLoad_Sequence, 
					0);
			
			return err;
		}

		/// <summary>
		/// 画面情報取得
		/// </summary>
		/// <param name="DispInfoID">画面情報ID</param>
		/// <returns>実行結果</returns>
		public virtual uint GetDispInfo(EdsDispInfoID DispInfoID)
		{
			// Follows the same size, buffer and read pattern as DownloadProperty. Here the
			// SDK-reported type is passed back into the data call, and results go into the disp_
			// fields.
			uint err = EDSDK.EDS_ERR_OK;
			int size = 0;
			EdsDispInfoType type = new EdsDispInfoType();
	
			if (err == EDSDK.EDS_ERR_OK)
			{
				err = EDSDK.EdsGetDispInfoSize(camera, (uint)DispInfoID, out type, out size);
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				IntPtr ptr = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetDispInfoData(camera, (uint)DispInfoID, type, size, ptr);
				if (err == EDSDK.EDS_ERR_OK)
				{
					// STATE and AEB are read as plain uints; the other IDs as
					// EdsDispInfo_Standard. An ID not listed is read and then discarded.
					switch (DispInfoID)
					{
					case EdsDispInfoID.STATE:
						disp_state = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
						break;
					case EdsDispInfoID.TV:
						disp_tv = (EdsDispInfo_Standard)Marshal.PtrToStructure(ptr, typeof(EdsDispInfo_Standard));
						break;
					case EdsDispInfoID.AV:
						disp_av = (EdsDispInfo_Standard)Marshal.PtrToStructure(ptr, typeof(EdsDispInfo_Standard));
						break;
					case EdsDispInfoID.ISO:
						disp_iso = (EdsDispInfo_Standard)Marshal.PtrToStructure(ptr, typeof(EdsDispInfo_Standard));
						break;
					case EdsDispInfoID.MESCOMP:
						disp_mescomp = (EdsDispInfo_Standard)Marshal.PtrToStructure(ptr, typeof(EdsDispInfo_Standard));
						break;
					case EdsDispInfoID.COMPDOT:
						disp_compdot = (EdsDispInfo_Standard)Marshal.PtrToStructure(ptr, typeof(EdsDispInfo_Standard));
						break;
					case EdsDispInfoID.COWNTDOWN:
						disp_countdown = (EdsDispInfo_Standard)Marshal.PtrToStructure(ptr, typeof(EdsDispInfo_Standard));
						break;
					case EdsDispInfoID.AEB:
						disp_aeb = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
						break;					
					}
				}
				// Freed after decoding whether or not the data read succeeded.
				Marshal.FreeHGlobal(ptr);
			}
			return err;
		}
        /// <summary>
        /// EVFフレーバーモードを設定する
        /// </summary>
        /// <param name="inMode"></param>
        /// <returns></returns>
        public virtual uint SetPcLVFlavorEditMode(
            Int32 inParam
            , uint inMode)
        {
            // Sends inMode for the current camera with a fixed 0 as the SDK's second argument.
            return EDSDK.EdsSetLvPcFlavoreditMode(
                            camera,
                            0,
                            inMode);
        }
        /// <summary>
        /// EVFフレーバーモードを設定する
        /// </summary>
        /// <param name="inMode"></param>
        /// <returns></returns>
        public virtual uint SetPcLVFlavorEditParam(
            Int32 inParam
            , object inData
            , uint inDataSize)
        {
            // err starts as OK, so the parameter call is always made and its result returned.
            uint err = EDSDK.EDS_ERR_OK;

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsSetLvPcFlavoreditParam(
                                camera,
                                inParam,
                                inData,
                                 inDataSize);
            }
            return err;

        }

        #endregion


        /// <summary>
        /// Possible values for the movie control type. The base TypeOfMovieControl returns -1,
        /// which matches none of them.
        /// </summary>
        public enum MovieControlType
        {
            MENU_SELECT = 0,				// MENU会エレクトの
            MODE_DIAL = 1,					// クリエイティブゾーンのモードダイヤルとメニューの混合（比較版）
            LV_MOVIE_SW = 2,				// LVの動画撮影SW（未使用）
        }
		/// <summary>
		/// Leaves every field at its declared initial value. The Camera handle must be assigned
		/// before any SDK call.
		/// </summary>
		public CameraModel()
		{
		}
    }
}
