/*
 * Shows the lens catalogue held by a lens-data parser as a checkable list filtered by category,
 * lets the user pick lenses within a capacity limit, and writes the chosen set back to the
 * connected camera. The owner must call setCameraController before the form loads. Load checks the
 * server for newer data, builds the parser, then either fills the list at once or, on cameras that
 * support DLO, requests status properties and waits for the replies. Camera replies reach
 * updateValue, which moves to the UI thread, feeds the raw bytes to the parser, rebuilds lensItems
 * and re-checks lenses already registered. The OK handler turns the checked names into one
 * property value, sends it and closes when the camera confirms.
 */
using EDSDKLib;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using CustomControl;
using System.Diagnostics;
using System.Reflection;
using BRIRARIA_Lens_Register;

namespace BellaLin
{
    public partial class LensAdjustSetting : Form
    {
        /// <summary>
        /// Sum of consumption over checked lenses that are not flagged unsupported. updateCount
        /// recomputes it and selectItem compares it with maxLensCount.
        /// </summary>
        private int lensCount;
        /// <summary>
        /// Created once in Load and disposed in FormClosed; every handler that uses it tests for
        /// null first except getLensData and the OK handler.
        /// </summary>
        private LensDataParser parser;
        /// <summary>
        /// Assigned only by setCameraController; Load and most handlers dereference it, so that
        /// call must come before the form is shown.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Rebuilt from scratch on each getLensData call; setDownloadFlag copies its entries into
        /// item Tags by matching names.
        /// </summary>
        private List<EdsLRSC.EdsLRSCLensInfo> lensInfoList;
        /// <summary>
        /// Bit mask filled by updateValue: 1 once DloStatus data has been parsed, 2 once SD list
        /// data has been parsed. The DLO branch of the LensControlParam handler needs 3, meaning
        /// both replies arrived; the preset branch needs exactly 1.
        /// </summary>
        private int statusDLO;
        /// <summary>
        /// Output of EdsLdlrConfirmUpdateLensData; when true, Load asks the parser for unsupported
        /// IDs after setup.
        /// </summary>
        private bool lensUpdateFlag;
        /// <summary>
        /// Set only when the update check fails; selectItem then never offers a download.
        /// </summary>
        private bool offline;
        /// <summary>
        /// Set by imageRecoveryListResult on result 133 and cleared before each SD list request. It
        /// picks the recovery prompt over the communication error when statusDLO is not 3.
        /// </summary>
        private bool dlouSDError;
        /// <summary>
        /// Becomes true as soon as the OK handler sends the lens list, before the camera confirms
        /// it.
        /// </summary>
        private bool isLensAdjustSetToCamera;
        /// <summary>
        /// The full item set; the list view shows only the filtered subset of these same objects,
        /// so their Checked flags are the selection and survive filter changes. Each Tag holds the
        /// lens info that filtering and counting read.
        /// </summary>
        private ListViewItem[] lensItems;
        /// <summary>
        /// Kept in a field so the delegate passed to native code stays reachable while the library
        /// may call it. confirmTheLatestLensData adds and removes updateProgressFunc;
        /// dloDataDownload replaces the whole value with ProgressFunc.
        /// </summary>
        private EdsLDLR.EdsDloProgressCallback progressCallback;

        private bool bDownloadComp;

        /// <summary>
        /// True from the moment OK sends the lens list, whether or not the camera later confirms
        /// it.
        /// </summary>
        public bool IsLensAdjustSetToCamera
        {
            get { return isLensAdjustSetToCamera; }
        }

        /// <summary>
        /// Capacity used before the catalogue loads, so the counter first reads "0 / 40".
        /// getLensData overwrites it with the parser's maximum.
        /// </summary>
        private UInt32 maxLensCount = 40;
        /// <summary>
        /// confirmTheLatestLensData replaces this instance with a fresh splash and sets the field
        /// to null once the server check ends.
        /// </summary>
        private ServerCheckSplash splash = new ServerCheckSplash();

        /// <summary>
        /// Needs no controller; setCameraController has to follow before the form is shown, because
        /// Load reads it.
        /// </summary>
        public LensAdjustSetting()
        {

            this.InitializeComponent();
            // Created before Load, so that camera replies arriving during Load see InvokeRequired;
            // Mono sets it only once the handle has been created.
            this.CreateHandle();
        }

        private void LensAdjustSetting_Load(object sender, EventArgs e)
        {
            // Pairs with EdsLdlrTerminate in FormClosed; it must run before the save-folder and
            // update-check calls in confirmTheLatestLensData.
            EdsLDLR.EdsLdlrInitialize();

            // The list view calls selectItem before changing a check; a false return refuses the
            // change.
            lensListView1.SelectItem += new CustomControl.LensListView.SelectItemEventHandler(this.selectItem);
            lensListView1.updateCount += new System.EventHandler(this.UpdateCount);

            // Both extender buttons start checked, so updateList hides neither EXT14 nor EXT20
            // lenses at first.
            btnExt14.Checked = true;
            btnExt20.Checked = true;

            string s = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

            int last = s.LastIndexOf('.');
            if (last != -1)
            {
                s = s.Remove(last);
            }
            label1.Text = "Version " + s;


            // Any exception during setup shows a generic error and closes the form; the return
            // also skips the unsupported-ID report below.
            try
            {
                ///- サーバーにアクセスし、最新のレンズデータが存在するかどうかを調べる。
                this.confirmTheLatestLensData();

                // An empty list keeps the later loops valid when nothing has been loaded.
                if (null == this.lensInfoList)
                {
                    this.lensInfoList = new List<EDSDKLib.EdsLRSC.EdsLRSCLensInfo>();
                }

                // レンズ情報の取得
                if (this.parser == null)
                {
                    // The parser is built for LDT data and the model ID from getParseModelID,
                    // which can swap in a fixed ID on older firmware.
                    this.parser = new LensDataParser();
                    this.parser.Create(EdsLRSC.TYPE.LDT, getParseModelID());
                }

                this.Text = Application.ProductName + " - " + this.cameraController.CameraModel.ProductName;

                List<ListViewItem> listViewItemList = new List<ListViewItem>();
                // DLO cameras start with an empty item array. The two requests here set statusDLO
                // bits, and the list is filled only when the LensControlParam reply finds
                // statusDLO equal to 3.
                if (this.cameraController.CameraModel.IsSupportDLO)
                {
                    this.lensItems = listViewItemList.ToArray();
                    this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_DloStatus, 0));

                    this.dlouSDError = false;
                    // The completion callback receives the request's result, and
                    // imageRecoveryListResult records result 133 in dlouSDError.
                    this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_DloListSDData, 0), this.imageRecoveryListResult);
                }
                else
                {
                    // Preset-param cameras also request DloStatus; later the LensControlParam
                    // handler rebuilds the list only when statusDLO is exactly 1.
                    if (this.cameraController.CameraModel.IsSupportPresetParam)
                    {
                        this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_DloStatus, 0));
                    }

                    // Non-DLO cameras get the list at once. Each item's text is the lens name,
                    // which detectLens, addLens and the OK handler match on.
                    this.getLensData();

                    for (int i = 0; i < this.lensInfoList.Count; i++)
                    {
                        var info = this.lensInfoList[i];
                        ListViewItem item = new ListViewItem(info.name);
                        item.Tag = info;       // ListViewItemにレンズ情報を登録しておく
                        listViewItemList.Add(item);
                    }
                    this.lensItems = listViewItemList.ToArray();
                }

                // The click runs filterButtonClick for All, which clears the category buttons and
                // calls updateList, so every item is shown.
                this.btnAllLens.PerformClick();

                // EFS以外のレンズには対応していないことを明示
                if (this.cameraController != null)
                {
                    // Where EF-S is unsupported, the button is disabled and getLensData has
                    // already left those lenses out.
                    this.btnEFS.Enabled = this.cameraController.CameraModel.IsSupportEFS;
                    this.btnCinema.TextPaint = true;
                    // The LensControlParam request that follows comes back through updateValue,
                    // which restores the camera's registered lenses and then asks for the mounted
                    // lens.
                    this.btnCinema.Visible = this.cameraController.CameraModel.IsSupportCinemaLens;

                    ///- GetCurrentLensID
                    this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_LensControlParam, 0));
                }
                this.labelMessage.Text = String.Empty;
                this.isLensAdjustSetToCamera = false;

                // The mask test needs both Ctrl and Shift held while the form loads; Ctrl alone
                // fails the equality. button1 is then shown only on DLO cameras.
                if ((Control.ModifierKeys & (Keys.Control | Keys.Shift)) == (Keys.Control | Keys.Shift))
                {
                    ///TEST
                    this.button1.Visible = this.cameraController.CameraModel.IsSupportDLO;
                }
            }
            catch
            {
                MessageBox.Show(this, StringTable.MSG_ERROR_OCCURRED, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            // Reached only after setup succeeded. It lists lens IDs the parser could not take in.
            if (this.lensUpdateFlag)
            {
                String unSupportedIDs = null;
                /// - サポート範囲外(AF対応外のファームウェアなど）レンズIDの取得
                if (null != this.parser)
                {
                    parser.GetProperty(EdsLRSC.PropID_DLR_DataUpdateError, 0, 0, 0, out unSupportedIDs);
                    if (!String.IsNullOrEmpty(unSupportedIDs))
                    {
                        ///MSG_IS_SUPPORTED
                        ///- Number
                        /// these lenses data are not supported by this software.
                        ///-- このソフトウエアは、数値のレンズの登録をサポートしていません。

                        String unsupportedMessage = String.Empty;

                        // For "12\n34\n" the split gives "12", "34" and an empty token, which is
                        // skipped, so two formatted lines result; the newlines become CRLF for the
                        // message box.
                        var tokens = unSupportedIDs.Split('\n');        ///- メッセージ出力番号の計算
                        foreach (var token in tokens)
                        {
                            if (!String.IsNullOrEmpty(token))
                            {
                                unsupportedMessage = unsupportedMessage + String.Format(StringTable.MSG_IS_SUPPORTED, token) + "\n";
                            }
                        }
                        MessageBox.Show(unsupportedMessage.Replace("\n", "\r\n"), Application.ProductName);
                    }
                }
            }
        }

        // AsyncCallback（メインスレッド）
        private void imageRecoveryListResult(IAsyncResult ar)
        {
            // 非同期呼び出しだった場合
            if (this.InvokeRequired == true)
            {
                // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                this.BeginInvoke(new AsyncCallback(this.imageRecoveryListResult), new Object[] { ar });
                // Returning after the re-post makes the body run once, on the UI thread.
                return;
            }

            // パラメータを取得する
            uint error = Convert.ToUInt32(ar.AsyncState);

            // Only this result value sets the flag; any other value leaves it as it was.
            if (error == 133)
            {
                this.dlouSDError = true;
            }
        }

        /// <summary>
        /// Subscribes to three camera events, which FormClosed removes again. Load depends on this
        /// call having come first.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.ShutDown += new EventHandler(this.shutDownEventHandler);
            this.cameraController.CameraModel.WillSoonShutDown += new WillSoonShutDownEventHandler(this.cameraWillSoonShutDownEventHandler);
        }


        /// <summary>
        /// The category buttons form an OR group with All acting alone. Clicking All clears the
        /// others, and clicking any other clears All. Example: unchecking Wide when it was the only
        /// button on leaves nothing checked, so All is turned back on.
        /// </summary>
        private void filterButtonClick(object sender, EventArgs e)
        {
            if (this.btnAllLens == sender)
            {
                this.btnStandard.Checked = false;
                this.btnWide.Checked = false;
                this.btnEFS.Checked = false;
                this.btnZoom.Checked = false;
                this.btnMacro.Checked = false;
                this.btnTele.Checked = false;
                this.btnCinema.Checked = false;
            }
            else
            {
                this.btnAllLens.Checked = false;
            }

            if (!this.btnStandard.Checked && !this.btnWide.Checked && !this.btnEFS.Checked && !this.btnZoom.Checked
                && !this.btnMacro.Checked && !this.btnTele.Checked && !this.btnAllLens.Checked && !this.btnCinema.Checked)
            {
                this.btnAllLens.Checked = true;
            }

            updateList();
        }

        /// <summary>
        /// Resets the narrowing filters: both extenders on, Type L off, then a click on All. This
        /// button's own checked state is left to its auto-toggle.
        /// </summary>
        private void bitmapButtonSelectedOnly_Click(object sender, EventArgs e)
        {
            btnExt14.Checked = true;
            btnExt20.Checked = true;
            checkBoxTypeL.Checked = false;

            btnAllLens.PerformClick();
        }

        private void updateList()
        {
            // Refreshes each item's Tag from lensInfoList first, so category and status tests
            // below read current data.
            setDownloadFlag();

            List<ListViewItem> items = new List<ListViewItem>();
            lensCount = 0;
            for (int i = 0; i < lensItems.Length; i++)
            {
                // Category buttons widen the result. Example: Wide and Tele checked and a lens
                // with only the telephoto bit: the Wide test gives false, the Tele test gives
                // true, and the lens is shown.
                bool display = btnAllLens.Checked;
                UInt32 category = ((EdsLRSC.EdsLRSCLensInfo)lensItems[i].Tag).category;

                if (!display && btnWide.Checked)
                    display = ((category & EDSDK.EdsLensCategory_Wide) != 0);
                if (!display && btnStandard.Checked)
                    display = ((category & EDSDK.EdsLensCategory_Standard) != 0);
                if (!display && btnTele.Checked)
                    display = ((category & EDSDK.EdsLensCategory_Telephoto) != 0);
                if (!display && btnZoom.Checked)
                    display = ((category & EDSDK.EdsLensCategory_Zoom) != 0);
                if (!display && btnEFS.Checked)
                    display = ((category & EDSDK.EdsLensCategory_EF_S) != 0);
                if (!display && btnCinema.Checked)
                    display = ((category & EDSDK.EdsLensCategory_Cinema) != 0);  //2014.03.04
                if (!display && btnMacro.Checked)
                    display = ((category & EDSDK.EdsLensCategory_Macro) != 0);

                // The tests below only narrow the result: selected-only, the TYPE_L bit while
                // checkBoxTypeL is on, and hiding EXT14 or EXT20 items while btnExt14 or btnExt20
                // is off.
                if (display && bitmapButtonSelectedOnly.Checked)
                    display = lensItems[i].Checked;     // 選択済みのみｈかくんじ

                if (display && checkBoxTypeL.Checked)
                    display = ((category & (uint)EdsLRSC.EdsLensCategory.TYPE_L) != 0);

                if (display && !btnExt14.Checked)
                    display = ((category & (uint)EdsLRSC.EdsLensCategory.EXT14) == 0);

                if (display && !btnExt20.Checked)
                    display = ((category & (uint)EdsLRSC.EdsLensCategory.EXT20) == 0);

                // Unsupported lenses are forced checked whether shown or not; updateCount leaves
                // them out, so they take no capacity.
                if ((category & EDSDK.EdsLensCategory_UnsupportedLens) != 0)
                {
                    /// サポート対象外のレンズは
                    this.lensItems[i].Checked = true;
                }

                if (display)
                {
                    items.Add(lensItems[i]);
                }
            }
            // The counter is computed over all lensItems, not only the visible ones.
            this.updateCount();


            // The view receives the same item objects, so checking a row there changes lensItems
            // directly.
            lensListView1.Items.Clear();
            lensListView1.Items.AddRange(items.ToArray());

            lensListView1.ReSizeListView();
            lensListView1.Invalidate();

        }

        /// <summary>
        /// Shared by both extender buttons and the Type L checkbox.
        /// </summary>
        private void ListUpdate(object sender, EventArgs e)
        {
            updateList();
        }
        private void UpdateCount(object sender, EventArgs e)
        {
            updateCount();
        }

        /// <summary>
        /// Example: checked lenses A with consumption 2 and B with 3, plus an unsupported C, give
        /// lensCount 5 and the text "5 / 40" under the default maximum.
        /// </summary>
        private void updateCount()
        {
            this.lensCount = 0;
            for (int i = 0; i < this.lensItems.Length; i++)
            {
                if (this.lensItems[i].Checked)
                {
                    var info = (EdsLRSC.EdsLRSCLensInfo)this.lensItems[i].Tag;

                    if ((info.category & EDSDK.EdsLensCategory_UnsupportedLens) == 0)
                    {
                        this.lensCount += (int)info.consumption;
                    }
                }
            }
            this.labelCounter.Text = this.lensCount.ToString() + " / " + maxLensCount.ToString();
        }


        /// <summary>
        /// Returns whether the list view may apply the change. Example: lensCount 39 and a lens of
        /// consumption 2 being checked gives 41 &gt; 40, so the message is shown and false
        /// returned. Unchecking never meets the limit.
        /// </summary>
        private Boolean selectItem(Object sender, LensListView.SelectItemArgs e)
        {
            this.labelMessage.Text = String.Empty;

            var lensInfo = (EdsLRSC.EdsLRSCLensInfo)e.Item.Tag;

            if (e.Check && this.lensCount + lensInfo.consumption > this.maxLensCount)
            {
                this.labelMessage.Text = StringTable.MSG_LENS_NO_MORE_ADD;
                return false;
            }
            // Offers a download only on DLO cameras, for lenses with status 0 or 5.
            if (this.cameraController.CameraModel.IsSupportDLO)
            {
                if (lensInfo.dloStatus == 0 || lensInfo.dloStatus == 5 /* latest version */) // not registerd
                {
                    // The download offer needs the server check to have succeeded and the low 16
                    // bits of dloID to be nonzero. Example: 0x00120000 masks to 0, so there is no
                    // prompt; 0x00120001 masks to 1.
                    if (!offline && (lensInfo.dloID & 0x0000FFFF) != 0)
                    {
                        string msg = String.Format(StringTable.MSG_DLO_DATA_DOWNLOAD, lensInfo.name);

                        if (MessageBox.Show(this, msg.Replace("\n", "\r\n"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            // The download runs on its own; ProgressFunc drives the bar and
                            // timer1_Tick reloads the catalogue when it ends.
                            dloDataDownload(lensInfo);
                            if (e.Check == false) // Deselect
                            {
                                // ダウンロードしても登録しない
                                return false;
                            }
                        }
                    }
                }
            }

            // Unsupported lenses are still accepted; only the notice is shown.
            if ((lensInfo.category & EDSDK.EdsLensCategory_UnsupportedLens) != 0)
            {
                //この製品にはレンズ情報が同梱されていませんが、銘板情報や主要性能表示などプロパティをご確認いただくことは可能です。
                this.labelMessage.Text = StringTable.MSG_NO_NEED_TO_REGISTER;
            }
            return true;
        }


        /// <summary>
        /// Only a K250 model whose firmware string starts with "1." gets the fixed ID. Substring(0,
        /// 2) needs the string to be at least two characters long.
        /// </summary>
        private int getParseModelID()
        {
            var modelID = this.cameraController.CameraModel.ModelID;
            // K250のファームウェアV1.x時の対応
            if (this.cameraController.CameraModel is CameraModelK250 && this.cameraController.CameraModel.FirmVersion.Substring(0, 2) == "1.")
            {
                modelID = 0xC0000250;
            }
            return (int)modelID;
        }

        /// <summary>
        /// Turns a numeric lens ID into a name through the parser, then reuses the name path. With
        /// no parser it does nothing.
        /// </summary>
        private void detectLens2(uint id)
        {
            string name = null;
            if (this.parser != null)
            {
                parser.SetProperty(EdsLRSC.PropID_DLR_CameraLensID, 0, 0, 0, id);
                parser.GetProperty(EdsLRSC.PropID_DLR_LensName, -1, 0, 0, out name);
                detectLens(name);
            }
        }

        /// <summary>
        /// Auto-checks the mounted lens. Nothing happens while the list is disabled, which holds
        /// after a parse failure or while OK is sending. Only the first item whose text matches
        /// exactly is considered.
        /// </summary>
        private void detectLens(String name)
        {
            if (this.lensListView1.Enabled)
            {
                foreach (var item in lensItems)
                {
                    if (item.Text == name)
                    {
                        if (!item.Checked)    // ユーザーが外したなどで登録済みの場合は非同期で無限ループになる
                        {
                            // When selectItem refuses, for example at capacity, the item stays
                            // unchecked and its message remains.
                            if (!this.selectItem(this, new LensListView.SelectItemArgs(item)))
                            {
                                break;
                            }
                            item.Checked = true;
                            // The resource text holds literal backslash-n pairs, which are turned
                            // into real newlines before formatting.
                            this.labelMessage.Text = String.Format(StringTable.MSG_LENS_ADDED.Replace("\\n", "\n"), name);
                            updateList();
                        }
                        break;
                    }
                }
            }
        }

        //プロパティイベントハンドラ
        private void updateValue(Object sender, PropertyChangedEventArgs e)
        {
            // Each property branch re-posts itself to the UI thread and returns; on the second
            // call InvokeRequired is false and the body runs. The reported name is tried, then the
            // ID from the camera model.
            if (e.PropertyID == EDSDK.PropID_LensName)
            {
                // 非同期呼び出しだった場合
                if (this.InvokeRequired == true)
                {
                    // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }

                detectLens((String)e.Data);

                detectLens2(cameraController.CameraModel.LensID);

                const String EF200_400mm_F4L_IS_USM = "EF200-400mm f/4L IS USM";
                const String EF200_400mm_F4L_IS_USM_EXT = "EF200-400mm f/4L IS USM EXT";
                // Names from the camera can differ from catalogue text. When one starts with a
                // variant constant, that prefix is swapped for the catalogue form and detectLens
                // is tried again. tmp keeps each rewrite for the checks that follow.
                String tmp = (String)e.Data;

                // Checking the length first keeps Substring from throwing on shorter names.
                if (tmp.Length >= EF200_400mm_F4L_IS_USM_EXT.Length &&
                    tmp.Substring(0, EF200_400mm_F4L_IS_USM_EXT.Length) == EF200_400mm_F4L_IS_USM_EXT)
                {
                    tmp = EF200_400mm_F4L_IS_USM + tmp.Substring(EF200_400mm_F4L_IS_USM_EXT.Length);
                    detectLens(tmp);
                }

                const String EF_70_200_f_2_8L_7IS = "EF70-200mm f/2.8L IS II USM";
                const String EF_70_200_f_2_8L_8IS = "EF70-200mm f/2.8L IS III USM";
                const String EF_70_200_f_2_8L_78IS = "EF70-200mm f/2.8L IS II,III USM";
                // Example: a name made of EF_70_200_f_2_8L_7IS followed by " X" becomes
                // EF_70_200_f_2_8L_78IS followed by " X" before the retry.
                if (tmp.Length >= EF_70_200_f_2_8L_7IS.Length &&
                    tmp.Substring(0, EF_70_200_f_2_8L_7IS.Length) == EF_70_200_f_2_8L_7IS)
                {
                    tmp = EF_70_200_f_2_8L_78IS + tmp.Substring(EF_70_200_f_2_8L_7IS.Length);
                    detectLens(tmp);
                }
                if (tmp.Length >= EF_70_200_f_2_8L_8IS.Length &&
                    tmp.Substring(0, EF_70_200_f_2_8L_8IS.Length) == EF_70_200_f_2_8L_8IS)
                {
                    tmp = EF_70_200_f_2_8L_78IS + tmp.Substring(EF_70_200_f_2_8L_8IS.Length);
                    detectLens(tmp);
                }
            }
            if (e.PropertyID == EDSDK.PropID_LensID)
            {
                if (this.InvokeRequired == true)
                {
                    // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }

                detectLens2((uint)e.Data);
            }

            // The steps run in order: rebuild the item set where the camera state allows, load the
            // camera's registered list into the parser, uncheck everything, check each registered
            // name, refresh, then request the mounted lens.
            if (e.PropertyID == EDSDK.PropID_LensControlParam)
            {
                // 非同期呼び出しだった場合
                if (this.InvokeRequired == true)
                {
                    // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }

                if ((this.cameraController.CameraModel.IsSupportDLO))
                {
                    // 3 means the DloStatus reply and the SD-list reply have both been parsed. If
                    // only DloStatus arrived, the value is 1 and the error branch runs.
                    if (this.statusDLO == 3)
                    {
                        // Here this only runs updateList, which refreshes Tags before the items
                        // are rebuilt.
                        this.getDloDataList(this, System.EventArgs.Empty);

                        this.getLensData();

                        List<ListViewItem> listViewItemList = new List<ListViewItem>();
                        for (int i = 0; i < lensInfoList.Count; i++)
                        {
                            EdsLRSC.EdsLRSCLensInfo info = lensInfoList[i];

                            ListViewItem item = new ListViewItem(info.name);
                            item.Tag = info;       // ListViewItemにレンズ情報を登録しておく
                            listViewItemList.Add(item);
                        }
                        lensItems = listViewItemList.ToArray();
                        this.lensListView1.IsDLO = true;
                    }
                    else
                    {
                        if (this.dlouSDError)
                        {
                            MessageBox.Show(this, StringTable.MSG_DLO_DATA_CORRUPTED, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // button1_Click asks the user first; on Yes it sends the recover
                            // command and requests the SD list and LensControlParam again, which
                            // comes back into this handler.
                            this.button1_Click(this, System.EventArgs.Empty);
                        }
                        else
                        {
                            /// 通信エラー
                            MessageBox.Show(this, StringTable.MSG_COMMUNICATION_ERROR,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.Close();
                        }
                    }
                }

                if (this.cameraController.CameraModel.IsSupportPresetParam)
                {
                    // Needs DloStatus parsed with the SD-list bit unset.
                    if (this.statusDLO == 1)
                    {
                        this.getLensData();

                        List<ListViewItem> listViewItemList = new List<ListViewItem>();
                        for (int i = 0; i < lensInfoList.Count; i++)
                        {
                            var info = lensInfoList[i];
                            ListViewItem item = new ListViewItem(info.name);
                            item.Tag = info; // ListViewItemにレンズ情報を登録しておく
                            listViewItemList.Add(item);
                        }
                        this.lensItems = listViewItemList.ToArray();
                    }
                    else
                    {
                        /// 通信エラー
                        MessageBox.Show(this, StringTable.MSG_COMMUNICATION_ERROR,
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                    }
                }

                byte[] data = (byte[])e.Data;
                if (this.parser != null)
                {
                    // On success every item is unchecked and each name the camera reports is
                    // checked through addLens; names not in the catalogue are passed over.
                    if (parser.SetProperty(EDSDK.PropID_LensControlParam, 0, 0, 0, data) == EDSDK.EDS_ERR_OK)
                    {
                        uint itemCount;
                        for (int ii = 0; ii < lensItems.Length; ii++)
                        {
                            lensItems[ii].Checked = false;
                        }

                        parser.GetProperty(EdsLRSC.PropID_LensNumberOfEntry, 0, 0, 0, out itemCount);       // → itemCount
                        for (int i = 0; i < itemCount; i++)
                        {
                            String lensName;
                            if (parser.GetProperty(EDSDK.PropID_LensName, i, 0, 0, out lensName) == EDSDK.EDS_ERR_OK)
                            {
                                if (!String.IsNullOrEmpty(lensName))
                                {
                                    this.addLens(lensName);
                                }
                            }
                        }
                    }
                    else
                    {
                        /// - レンズ情報の取得に失敗したので、このソフトでは対応できないメッセージを表示し、OKボタンだけ反応するようにする。
                        this.lensListView1.Enabled = false;
                        // With the list and OK disabled, only Close still responds.
                        this.btnOK.Enabled = false;
                        this.labelMessage.Text = StringTable.MSG_LENS_ERROR;
                    }
                }
                // Shows the restored selection. The LensName and LensID replies requested next
                // come back here and auto-check the mounted lens through detectLens and
                // detectLens2.
                updateList();

                ///- GetCurrentLensID
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_LensName, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_LensID, 0));

                lensListView1.SelectedIndex = 0;
            }

            if (e.PropertyID == EDSDK.PropID_DloStatus)
            {
                // 非同期呼び出しだった場合
                if (this.InvokeRequired == true)
                {
                    // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }
                byte[] data = (byte[])e.Data;
                if (this.parser != null)
                {
                    if (parser.SetProperty(EDSDK.PropID_DloStatus, 0, 0, 0, data) == EDSDK.EDS_ERR_OK)
                    {
                        // Bits are ORed, so the order of the DloStatus and SD-list replies does
                        // not matter.
                        this.statusDLO |= 1;
                    }
                }
                updateList();
            }
            if (e.PropertyID == EDSDK.PropID_DloListSDData)
            {
                // 非同期呼び出しだった場合
                if (this.InvokeRequired == true)
                {
                    // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }
                byte[] data = (byte[])e.Data;
                if (this.parser != null)
                {
                    if (this.parser.SetProperty(EDSDK.PropID_DloListSDData, 0, 0, 0, data) == EDSDK.EDS_ERR_OK)
                    {
                        // Sets the second bit, which together with the first gives the 3 the
                        // LensControlParam handler waits for.
                        this.statusDLO |= 2;
                    }
                }
                this.updateList();
            }
            if (e.PropertyID == EDSDK.PropID_NotSupportP)
            {
                // 非同期呼び出しだった場合
                if (this.InvokeRequired == true)
                {
                    // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }
                // Any nonzero value closes the form.
                if ((UInt32)e.Data != 0)
                {   // EDS_ERR_NOT_SUPPORTEDになったら、ディスプレイサブモードが変わったので、この画面は閉じる
                    this.Close();
                }
            }
        }


        /// <summary>
        /// Rebuilds lensInfoList from the parser. Entries that fail to read are skipped; for
        /// example count 3 with entry 1 failing yields two lenses. The return value reflects only
        /// the final maximum-count read.
        /// </summary>
        private Boolean getLensData()
        {
            UInt32 err = EDSDK.EDS_ERR_OK;

            if (err == EDSDK.EDS_ERR_OK)
            {
                this.lensInfoList = new List<EDSDKLib.EdsLRSC.EdsLRSCLensInfo>();

                UInt32 count = 0;
                err = parser.GetProperty(EdsLRSC.PropID_DLR_LensCount, 0, 0, 0, out count);
                for (int i = 0; i < count; i++)
                {
                    EdsLRSC.EdsLRSCLensInfo info = new EdsLRSC.EdsLRSCLensInfo();

                    err = parser.GetProperty(EdsLRSC.PropID_DLR_LensInfo, i, 0, 0, ref info);


                    //EF-S のソフトウエアを実装していないカメラの場合、EF-S レンズの表示をさせない
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        bool addFlag = true;

                        //EF-Sのソフトウエアをサポートしない機種でEF-Sが設定されていたら使用しない
                        if (!(this.cameraController.CameraModel.IsSupportEFS))
                        {
                            if ((info.category & EDSDK.EdsLensCategory_EF_S) != 0)
                            {
                                addFlag = false;
                            }
                        }

                        if (addFlag)
                        {
                            this.lensInfoList.Add(info);
                        }
                    }
                }
                // Overwrites the capacity that the counter and selectItem use.
                err = parser.GetProperty(EdsLRSC.PropID_DLR_MaxLensCount, 0, 0, 0, out maxLensCount);   // → maximumLensItemCount
            }

            return err == EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// Checks the first item whose text equals name and reports whether one was found; an
        /// unknown name changes nothing.
        /// </summary>
        private Boolean addLens(String name)
        {
            for (int ii = 0; ii < lensItems.Length; ii++)
            {
                var item = lensItems[ii];
                if (item.Text == name)
                {
                    item.Checked = true;
                    return true;
                }
            }

            return false;
        }


        // アップロード
        private void bitmapButton2_Click(object sender, EventArgs e)
        {
            // Collects status 2 or 4 lenses for upload, writes the checked names into the parser,
            // sends the result to the camera, then runs the upload dialog if anything qualified.
            var uploadList = new List<EdsLRSC.EdsLRSCLensInfo>();

            if (this.cameraController.CameraModel.IsSupportDLO)
            {
                this.getDloDataList(this, System.EventArgs.Empty);

                UInt32 count = 0;
                parser.GetProperty(EdsLRSC.PropID_DLR_DownloadLensCount, 0, 0, 0, out count);

                for (int i = 0; i < count; i++)
                {
                    // status 2:ready to upload

                    EdsLRSC.EdsLRSCLensInfo info = new EdsLRSC.EdsLRSCLensInfo();

                    if (parser.GetProperty(EdsLRSC.PropID_DLR_DownloadLensInfo, i, 0, 0, ref info) == EDSDK.EDS_ERR_OK)
                    {
                        // Status 2 and 4 entries come from the downloaded list here and from the
                        // catalogue below.
                        if (info.dloStatus == 2 || info.dloStatus == 4)
                        {
                            uploadList.Add(info);
                        }
                    }
                }

                foreach (var info in this.lensInfoList)
                {
                    if (info.dloStatus == 2 || info.dloStatus == 4)
                    {
                        uploadList.Add(info);
                    }
                }
            }

            // The model ID is set before any names. If the parser refuses it, nothing is sent and
            // the form stays open.
            if (parser.SetProperty(EDSDK.PropID_MLUP_ModelID, 0, 0, 0, getParseModelID()) != EDSDK.EDS_ERR_OK)
            {
                return;
            }

            // ndx counts only checked items, so names go to indices 0 to n-1 with no gaps.
            // Example: items 1 and 4 checked are written at 0 and 1, in lensItems order rather
            // than on-screen order.
            int ndx = 0;
            for (int ii = 0; ii < lensItems.Length; ii++)
            {
                if (lensItems[ii].Checked)
                {
                    parser.SetProperty(EDSDK.PropID_LensName, ndx++, 0, 0, lensItems[ii].Text);
                }
            }

            byte[] data;
            parser.GetProperty(EDSDK.PropID_LensControlParam, 0, 0, 0, out data);
            if (data != null)
            {
                // setFinish sets DialogResult to OK when the camera confirms, which closes the
                // dialog. Controls stay disabled until then so the selection cannot change
                // mid-send.
                this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_LensControlParam, 0, data.Length, data), this.setFinish);
                this.isLensAdjustSetToCamera = true;

                this.Cursor = Cursors.WaitCursor;

                this.btnClose.Enabled = false;
                this.btnOK.Enabled = false;
                this.lensListView1.Enabled = false;
            }
            else
            {
                // With no data produced, the form closes as OK without sending anything.
                DialogResult = DialogResult.OK;
            }

            ///- WE have a possibility of having the Lens Data need to Uploaded.
            if (uploadList.Count != 0)
            {
                // The upload dialog opens modally right after the send request, so both can be
                // running at once.
                using (DloCameraUploadDlg dlg = new DloCameraUploadDlg())
                {
                    dlg.UploadList = uploadList;
                    dlg.setCameraController(this.cameraController);
                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Camera confirmation of the lens list: closes the dialog as OK on the UI thread.
        /// </summary>
        private void setFinish(IAsyncResult ar)
        {
            // 非同期呼び出しだった場合
            if (this.InvokeRequired == true)
            {
                // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                this.BeginInvoke(new AsyncCallback(this.setFinish), new Object[] { ar });
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void lensListView1_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Reverses the setup from Load and setCameraController: list view handlers, camera events,
        /// the parser, then the library.
        /// </summary>
        private void LensAdjustSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            lensListView1.SelectItem -= new CustomControl.LensListView.SelectItemEventHandler(this.selectItem);
            lensListView1.updateCount -= new System.EventHandler(this.UpdateCount);

            // コールバックの登録解除
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(this.updateValue);
                this.cameraController.CameraModel.ShutDown -= new EventHandler(this.shutDownEventHandler);
                this.cameraController.CameraModel.WillSoonShutDown -= new WillSoonShutDownEventHandler(this.cameraWillSoonShutDownEventHandler);
            }

            // LENSDATAPARSER削除
            if (this.parser != null)
            {
                this.parser.Dispose();
            }

            // Pairs with EdsLdlrInitialize in Load.
            EdsLDLR.EdsLdlrTerminate();
        }

        private void shutDownEventHandler(object sender, EventArgs e)
        {
            // 非同期呼び出しだった場合
            if (this.InvokeRequired == true)
            {
                // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                this.BeginInvoke(new EventHandler(this.shutDownEventHandler), new Object[] { sender, e });
                return;
            }

            // The red notice stays visible because closing is delayed by the 1000 ms action
            // requested next.
            this.labelMessage.ForeColor = System.Drawing.Color.Red;
            this.labelMessage.Text = StringTable.STR_DEVICE_DISCONNECTED;
            this.Invalidate();

            // 切断ダイアログメッセージを表示するため、1秒後に閉じる
            this.cameraController.actionPerformed("delay", new DelayEventArgs(1000), this.disconnectClose);
        }


        /// <summary>
        /// AsyncCallback（メインスレッド）
        /// </summary>
        /// <param name="ar"></param>
        private void disconnectClose(IAsyncResult ar)
        {
            // 非同期呼び出しだった場合
            if (this.InvokeRequired == true)
            {
                // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                this.BeginInvoke(new AsyncCallback(this.disconnectClose), new Object[] { ar });
                return;
            }
            // Runs after the delay requested in shutDownEventHandler.
            this.Close();
        }

        /// <summary>
        /// Keeps the camera awake by asking the controller to extend its shutdown timer each time
        /// this warning arrives.
        /// </summary>
        private void cameraWillSoonShutDownEventHandler(object sender, WillSoonShutDownEventArgs e)
        {
            // 非同期呼び出しだった場合
            if (this.InvokeRequired == true)
            {
                // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                this.BeginInvoke(new WillSoonShutDownEventHandler(this.cameraWillSoonShutDownEventHandler), new Object[] { sender, e });
                return;
            }
            if (this.cameraController != null)
            {
                this.cameraController.actionPerformed("ExtendShutDownTimer", System.EventArgs.Empty);
            }
        }


        /// <summary>
        /// Native code may call this on any thread, so it re-posts itself and returns 0. Example: a
        /// callback with a type other than downloading while the bar is visible starts timer1,
        /// whose tick reloads the catalogue.
        /// </summary>
        private uint ProgressFunc(int inPercent, uint inType, uint fileID, IntPtr inContext, ref bool outCancel)
        {
            if (this.InvokeRequired)
            {
                // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                this.BeginInvoke(new ProgressFuncHandler(this.ProgressFunc), new Object[] { inPercent, inType, fileID, inContext, outCancel });
                return 0;
            }

            this.progressBar1.Value = inPercent;

            // When the download is no longer running and the bar is showing, timer1 is started.
            // Its tick hides the bar and reloads the catalogue on the UI thread, after this
            // callback has returned.
            if (inType != (uint)EdsLDLR.EdsLDLRDloTypes.EdsDloType_DownLoading)
            {
                if (progressBar1.Visible)
                {
                    timer1.Start();
                }
            }
            return 0;
        }

        /// <summary>
        /// Used only during the server check, where it repaints the splash so it stays drawn during
        /// the blocking call.
        /// </summary>
        private uint updateProgressFunc(int inPercent, uint inType, uint fileID, IntPtr inContext, ref bool outCancel)
        {
            if (this.InvokeRequired)
            {
                // 非同期でコールバック関数を呼び出す（自分自身を呼び出す）
                this.BeginInvoke(new ProgressFuncHandler(this.updateProgressFunc), new Object[] { inPercent, inType, fileID, inContext, outCancel });
                return 0;
            }

            this.splash.Refresh();
            return 0;
        }


        /// <summary>
        /// Starts a single download for the lens's dloID, shows the bar from 0, and leaves
        /// completion to ProgressFunc and timer1.
        /// </summary>
        private void dloDataDownload(EdsLRSC.EdsLRSCLensInfo info)
        {
            var actions = new List<EdsLDLR.EdsDloAction>();

            EdsLDLR.EdsDloAction action = new EdsLDLR.EdsDloAction();
            action.action = EdsLDLR.UPDATE_ACTION.ACTION_DOWNLOAD;
            action.fileID = info.dloID;
            actions.Add(action);

            // Replaces any combined delegate with ProgressFunc alone before registering it.
            progressCallback = new EdsLDLR.EdsDloProgressCallback(this.ProgressFunc);
            if (progressCallback != null)
            {
                EDSDKLib.EdsLDLR.EdsLdlrSetProgressCallback(progressCallback, EDSDK.EdsProgressOption.Periodically, IntPtr.Zero);
            }

            this.progressBar1.Value = 0;
            this.progressBar1.Visible = true;

            EdsLDLR.EdsLdlrDloDataAction((int)EdsLDLR.EdsLDLRDloTransDetails.EdsDloTransDetails_DownloadManagement, actions.Count, actions.ToArray());
            this.bDownloadComp = false;
        }


        /// <summary>
        /// Sets the download folder, then runs the update check behind a splash. It returns the
        /// library error code, and a failed check puts the form offline.
        /// </summary>
        private uint confirmTheLatestLensData()
        {
            uint err;

            string saveFolder = BRIRARIA_Lens_Register.Properties.Settings.Default.DloDownloadFolder;
            if (String.IsNullOrEmpty(saveFolder))
            {
                // Stores a default path under the shared documents folder in the settings object
                // when none is set.
                BRIRARIA_Lens_Register.Properties.Settings.Default.DloDownloadFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Selnevel\\BRIRARIALensRegistrationTool\\Downloads";
                saveFolder = BRIRARIA_Lens_Register.Properties.Settings.Default.DloDownloadFolder;
            }

            if (!System.IO.Directory.Exists(saveFolder))
            {
                // CreateDirectory also creates any missing parent folders.
                System.IO.Directory.CreateDirectory(saveFolder);
            }

            err = EDSDKLib.EdsLDLR.EdsLdlrSetSaveFolder(saveFolder);
            if (err != EDSDK.EDS_ERR_OK)
            {
                MessageBox.Show(this, StringTable.MSG_SERVER_ERROR, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return err;
            }

            this.splash = new ServerCheckSplash();
            this.splash.Show();
            this.splash.Refresh();

            // updateProgressFunc is registered only for the update check and removed right after,
            // so later progress never reaches the splash, which is null by then.
            progressCallback += new EdsLDLR.EdsDloProgressCallback(this.updateProgressFunc);
            err = EDSDKLib.EdsLDLR.EdsLdlrSetProgressCallback(progressCallback, EDSDK.EdsProgressOption.Periodically, IntPtr.Zero);

            /// - 先にダウンロード完了になってしまうので、ダイアログを非表示状態でダウンロードする

            ///- もし、ダウンロードにより、すでにキャッシュ済みのものなどがあったら入れ替える。
            err = EDSDKLib.EdsLDLR.EdsLdlrConfirmUpdateLensData(out this.lensUpdateFlag);

            progressCallback -= new EdsLDLR.EdsDloProgressCallback(this.updateProgressFunc);
            EDSDKLib.EdsLDLR.EdsLdlrSetProgressCallback(progressCallback, EDSDK.EdsProgressOption.Periodically, IntPtr.Zero);

            this.splash.Close();
            this.splash = null;

            if (err != EDSDK.EDS_ERR_OK)
            {
                MessageBox.Show(this, StringTable.MSG_SERVER_ERROR, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // offline is set only on this failure; a save-folder failure above returns before
                // reaching it.
                this.offline = true;
            }
            return err;
        }


        /// <summary>
        /// Only refreshes the list through updateList.
        /// </summary>
        private void getDloDataList(Object sender, EventArgs e)
        {
            updateList();
        }

        /// <summary>
        /// For each entry in lensInfoList, copies it into the Tag of the first item with the same
        /// name, so status and category follow the latest data. Example: after a reload sets a lens
        /// to status 2, its item's Tag shows 2 as well. Returns early while either collection is
        /// null.
        /// </summary>
        private void setDownloadFlag()
        {
            if (this.lensInfoList == null) { return; }
            if (this.lensItems == null) { return; }
            for (int j = 0; j < this.lensInfoList.Count; j++)
            {
                EdsLRSC.EdsLRSCLensInfo lensInfo = this.lensInfoList[j];

                for (int i = 0; i < lensItems.Length; i++)
                {
                    if (this.lensItems[i].Text == lensInfo.name)
                    {
                        lensItems[i].Tag = lensInfo;
                        break;
                    }
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each started timer run this reload once.
            this.timer1.Stop();
            this.progressBar1.Visible = false;
            // Reloads catalogue data after a download, then pushes it into item Tags; the items
            // themselves are not rebuilt.
            this.getLensData();
            this.setDownloadFlag();
            this.lensListView1.Invalidate();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, StringTable.MSG_FORMAT, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Runs only after the user confirms the warning; the command goes straight to the
                // camera.
                EDSDK.EdsSendCommand(this.cameraController.CameraModel.Camera, EDSDK.EDS_CMD_RecoverLensData, 1);

                this.dlouSDError = false;

                // Waits a fixed 300 ms between the command and the follow-up requests, blocking
                // the UI thread meanwhile.
                Thread.Sleep(300);

                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_DloListSDData, 0), this.imageRecoveryListResult);
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_LensControlParam, 0));
            }
        }

        private void btnDLORegist_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Matches the native progress callback's shape so ProgressFunc and updateProgressFunc can
        /// re-post themselves through BeginInvoke.
        /// </summary>
        public delegate uint ProgressFuncHandler(int inPercent, uint inType, uint fileID, IntPtr inContext, ref bool outCancel);
    }
}
