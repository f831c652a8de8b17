/*
 * Dialog where the player picks which patch packages to download. On show, PreparePackages groups
 * the file keys whose saved status is NOT_START by package type. Each type then fills one toggle
 * slot and is added to pkgcandownload in the same order, so slot i always means pkgcandownload[i].
 * While the dialog is shown, RefreshConfirmLabel reruns on every toggle change to show the total
 * size. Confirm copies the chosen file names into the download manager's list, checks disk space,
 * stops any running download and starts a new one with the wifi-only choice.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {

public class GUIPatchDown : CALTAVIA.Unity.GUIWindow {

    public class Cmd : CALTAVIA.Unity.CmdBase {
        public Cmd()
            : base(CmdID.CmdPatchDown) {
        }
    }

    public UILabel title;
    public UIToggle[] packagestatus;
    public UILabel[] packagetitles;
    public UIToggle wifistatus;
    public UILabel wifilabel;
    public Collider btnConfirm;
    public Collider btnCancel;
    public UILabel labelConfirm;

    /// <summary>
    /// Package type mapped to the file keys that have not started downloading; rebuilt on every
    /// show.
    /// </summary>
    Dictionary<PackageType, List<string>> packagesdata = new Dictionary<PackageType, List<string>>();
    /// <summary>
    /// Package types in the order they were given toggle slots; it holds exactly as many entries as
    /// there are filled slots.
    /// </summary>
    List<PackageType> pkgcandownload = new List<PackageType>();


    protected override void OnInit() {
        CALTAVIA.Unity.UIEventUtils.OnClick(btnConfirm, OnClickConfirm);
        CALTAVIA.Unity.UIEventUtils.OnClick(btnCancel, OnClickCancel);
        base.OnInit();
    }

    protected override void OnShow() {

        // 初始化开关
        for (int i = 0; i < packagestatus.Length; i++)
        {
            packagestatus[i].value = false;
        }
        // The wifi toggle starts from the saved global setting, and Confirm passes its current
        // value to the download start.
        wifistatus.value = Bean<CALTAVIA.SettingsMan>.Instance.dataSaveGlobal.patch_download_only_wifi;


        pkgcandownload.Clear();

        PreparePackages();
        var enumer = packagesdata.Keys.GetEnumerator();
        int j = 0;
        string packageNameLocIdx = "";
        while (enumer.MoveNext()) {
            // At most four slots are filled (j from 0 to 3). A fifth type logs an error and the
            // loop stops.
            if (j > 3) {
                LogMan.Error("Patchdownload error: 设置了过多的分包下载包@王小明");
                break;
            }
            // A type with no case here keeps the locale key from the previous pass of the loop.
            switch (enumer.Current) {
                case PackageType.BGM: packageNameLocIdx = "ui.dialog.patch.loadbgm"; break;
                case PackageType.Voice: packageNameLocIdx = "ui.dialog.patch.loadvoice"; break;
                case PackageType.Animation: packageNameLocIdx = "ui.dialog.patch.loadanimation"; break;
                case PackageType.Painting: packageNameLocIdx = "ui.dialog.patch.loadpainting"; break;
                case PackageType.Video: packageNameLocIdx = "ui.dialog.patch.loadvideo"; break;
                case PackageType.None: packageNameLocIdx = "UnKnown"; break;
            }
            packagestatus[j].SetActiveEx(true);
            // Filled slots start checked, so every available package is selected by default.
            packagestatus[j].value = true;
            packagetitles[j].SetActiveEx(true);
            packagetitles[j].SetTextEx(Locale.L(packageNameLocIdx));
            j++;

            if (!pkgcandownload.Contains(enumer.Current)) {
                pkgcandownload.Add(enumer.Current);
            }
        }
        // Slots past the filled ones are unchecked and hidden. The size and confirm loops index
        // pkgcandownload only for checked slots, and pkgcandownload has only j entries.
        for (int k = j; k < packagestatus.Length; k++) {
            packagestatus[k].value = false;
            packagestatus[k].SetActiveEx(false);
            packagetitles[k].SetActiveEx(false);
        }
        RefreshConfirmLabel();
        for (int i = 0; i < packagestatus.Length; i++) {
            // A handler is added on every show. OnHide clears these handlers, so they do not pile
            // up across repeated shows.
            packagestatus[i].onChange.Add(new EventDelegate(RefreshConfirmLabel));
        }


        base.OnShow();
    }

    protected override void OnHide() {
        for (int i = 0; i < packagestatus.Length; i++) {
            packagestatus[i].onChange.Clear();
        }
        base.OnHide();
    }

    protected override void OnRefresh() {
        base.OnRefresh();

    }

    private void OnClickConfirm() {

        // The download manager's own list is cleared and refilled in place, so the manager sees
        // the selection directly.
        var achievepackages = Singleton<CALTAVIA.Unity.PatchDownloadMan>.Instance.packagewilldownload;
        achievepackages.Clear();
        var packageinfo = Bean<CALTAVIA.SettingsMan>.Instance.dataSaveGlobal.patch_package_info;

        //先做下载容量的判断

        long needToDownload = 0;
        for (int i = 0; i < packagestatus.Length; i++) {
            if (!packagestatus[i].value)
                continue;

            var package = pkgcandownload[i];
            List<string> filesname = null;
            if (packagesdata.TryGetValue(package, out filesname)) {
                if (filesname != null) {
                    for (int j = 0; j < filesname.Count; j++) {
                        // Only names still present in the saved patch info are queued, because
                        // sizes are looked up there.
                        if (packageinfo.ContainsKey(filesname[j])) {
                            achievepackages.Add(filesname[j]);
                        }
                    }
                }
            } else {
                LogMan.Error("Patchdownload error: 没有找到对应的packagetype!@王小明");
            }
        }

        // If nothing is selected, an error message is shown and the dialog stays open.
        if (Unique.ExtendedList.EmptyEx(achievepackages)) {
            UIUtils.ShowSystemErrorMessage(Locale.L("ui.dialog.patch.selectpackage"));
            return;
        }

        for (int i = 0; i < achievepackages.Count; i++) {
            // Sizes are summed in bytes: files of 30 MB and 20 MB give 50 MB to check against free
            // disk space.
            needToDownload += packageinfo[achievepackages[i]].packageSize;
        }
        if (!Singleton<CALTAVIA.Unity.PatchDownloadMan>.Instance.IsDiskSpaceEnough(needToDownload, true)) {
            // When space is short, the queue is emptied so nothing stays pending, and the dialog
            // stays open.
            achievepackages.Clear();
            return;
        }


        // Any running download is stopped before the new start, which picks up the list filled
        // above.
        Singleton<CALTAVIA.Unity.PatchDownloadMan>.Instance.StopWWWDl();
        Singleton<CALTAVIA.Unity.PatchDownloadMan>.Instance.Start( wifistatus.value, true);



        Finish();
    }

    private void OnClickCancel() {
        Finish();
    }

    /// <summary>
    /// 根据选中的下拉框，显示当前的下载大小
    /// </summary>
    private void RefreshConfirmLabel() {
        // Same selection walk as Confirm, but it only adds up the sizes.
        long allSize = 0;
        var patchpackages = Bean<CALTAVIA.SettingsMan>.Instance.dataSaveGlobal.patch_package_info;
        for (int i = 0; i < packagestatus.Length; i++) {
            if (!packagestatus[i].value)
                continue;

            var package = pkgcandownload[i];
            List<string> filesname = null;
            if (packagesdata.TryGetValue(package, out filesname)) {
                if (filesname != null) {
                    for (int j = 0; j < filesname.Count; j++) {
                        if (patchpackages.ContainsKey(filesname[j])) {
                            allSize += patchpackages[filesname[j]].packageSize;
                        }
                    }
                }
            }
        }
        // The builder comes from a shared pool, so it may still hold text from earlier use.
        System.Text.StringBuilder sb = CALTAVIA.ObjectPool<System.Text.StringBuilder>.Alloc();
        sb.Length = 0;          // 清除

        // Bytes become megabytes as a float: 52428800 bytes is formatted as 50.0.
        sb.AppendFormat(Locale.L("ui.dialog.patch.confirm"), allSize / (1024.0f * 1024.0f));  // float 格式化会有精度损失！
        labelConfirm.SetTextEx(sb.ToString());

    }

    private void PreparePackages() {
        var patchpackages = Bean<CALTAVIA.SettingsMan>.Instance.dataSaveGlobal.patch_package_info;
        packagesdata.Clear();
        var enumer = patchpackages.GetEnumerator();
        while (enumer.MoveNext()) {
            // Only entries whose download has not started are offered.
            if (enumer.Current.Value.status == PatchDownloadStatus.NOT_START) {
                var package = enumer.Current.Value.package;
                if (!packagesdata.ContainsKey(package)) {
                    // Every file of a type is stored under its dictionary key.
                    packagesdata.Add(package, new List<string>() { enumer.Current.Key });
                } else {
                    List<string> filenames = null;
                    if (packagesdata.TryGetValue(package, out filenames)) {
                        filenames.Add(enumer.Current.Key);
                    }
                }
            }
        }
    }
}

} // end namespace
