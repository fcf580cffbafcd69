/*
 * Declares one CameraModel subclass per model name; the classes differ only in which capability
 * properties they override. A class with only an empty constructor reports whatever CameraModel
 * reports. The overrides return fixed values, except IsSupportCinemaLens on CameraModelK324, which
 * compares FirmVersionNum. SupportCameraModel holds no members, so creating it has no effect.
 */
using System.Windows.Forms;

namespace BellaLin
{
    class SupportCameraModel
    {
        public SupportCameraModel()
        {
        }
    }

    /// <summary>
    /// Adds no overrides, so it reports exactly what CameraModel reports.
    /// </summary>
    class CameraModelUnknown : CameraModel
    {
        public CameraModelUnknown()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK261 : CameraModel
    {
        public CameraModelK261()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK252 : CameraModel
    {
        public CameraModelK252()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK250 : CameraModel
    {
        public CameraModelK250()
        {
        }
    }

    /// <summary>
    /// Only IsSupportEFS is overridden, fixed at false.
    /// </summary>
    class CameraModelK281 : CameraModel
    {
        // レンズ無しのため手振れ補正（EFS)は未サポート
        public override bool IsSupportEFS { get { return false; } }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK270 : CameraModel
    {
        public CameraModelK270()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK287 : CameraModel
    {
        public CameraModelK287()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK288 : CameraModel
    {
        public CameraModelK288()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK286 : CameraModel
    {
        public CameraModelK286()
        {
        }
    }

    /// <summary>
    /// Only IsSupportEFS is overridden, fixed at false.
    /// </summary>
    class CameraModelK285 : CameraModel
    {
        // レンズ無しのため手振れ補正（EFS)は未サポート
        public override bool IsSupportEFS { get { return false; } }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK353 : CameraModel
    {
        public CameraModelK353()
        {
        }
    }

    /// <summary>
    /// Only IsSupportEFS is overridden, fixed at false.
    /// </summary>
    class CameraModelK269 : CameraModel
    {
        // 内蔵レンズ付きのため手振れ補正（EFS)は未サポート
        public override bool IsSupportEFS { get { return false; } }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK301 : CameraModel
    {
        public CameraModelK301()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK331 : CameraModel
    {
        public CameraModelK331()
        {
        }
    }

    /// <summary>
    /// Fixes IsSupportEFS at false and makes IsSupportCinemaLens depend on the firmware number.
    /// </summary>
    class CameraModelK324 : CameraModel
    {
        public override bool IsSupportEFS { get { return false; } }

        // ファームウェアバージョン1.2.2以上の場合シネマ用レンズをサポートする
        public override bool IsSupportCinemaLens
        {
            // FirmVersionNum is compared as one integer: 121 gives false, and 122 or more gives
            // true.
            get { return FirmVersionNum >= 122; }
        }
    }
    
    /// <summary>
    /// Only IsSupportEFS is overridden, fixed at false.
    /// </summary>
    class CameraModelK302 : CameraModel
    {
        public override bool IsSupportEFS { get { return false; } }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK325 : CameraModel
    {
        public CameraModelK325()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK326 : CameraModel
    {
        public CameraModelK326()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK346 : CameraModel
    {
        public CameraModelK346()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK355 : CameraModel
    {
        public CameraModelK355()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK327 : CameraModel
    {
        public CameraModelK327()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelEC374 : CameraModel
    {
        public CameraModelEC374()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK289 : CameraModel
    {
        public CameraModelK289()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK347 : CameraModel
    {
        public CameraModelK347()
        {
        }
    }

    /// <summary>
    /// Only IsSupportEFS is overridden, fixed at false.
    /// </summary>
    class CameraModelK382 : CameraModel
    {
        // 内蔵レンズ付きのため手振れ補正（EFS)は未サポート
        public override bool IsSupportEFS { get { return false; } }
    }

    /// <summary>
    /// Only IsSupportEFS is overridden, fixed at false.
    /// </summary>
    class CameraModelK401 : CameraModel
    {
        // 内蔵レンズ付きのため手振れ補正（EFS)は未サポート
        public override bool IsSupportEFS { get { return false; } }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelEC384 : CameraModel
    {
        public CameraModelEC384()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK393 : CameraModel
    {
        public CameraModelK393()
        {
        }
    }

    /// <summary>
    /// Fixes IsSupportEFS at false and IsSupportDLO at true.
    /// </summary>
    class CameraModelK328 : CameraModel
    {
        // レンズ無しのため手振れ補正（EFS)はサポート不要
        public override bool IsSupportEFS { get { return false; } }
        /// <summary>
        /// Reports true regardless of what CameraModel returns for IsSupportDLO.
        /// </summary>
        public override bool IsSupportDLO { get { return true; } }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK350 : CameraModel
    {
        public CameraModelK350()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK404 : CameraModel
    {
        public CameraModelK404()
        {
        }
    }

    /// <summary>
    /// Same overrides as CameraModelK328: IsSupportEFS false and IsSupportDLO true.
    /// </summary>
    class CameraModelK349 : CameraModel
    {
        // レンズ無しのため手振れ補正（EFS)はサポート不要
        public override bool IsSupportEFS { get { return false; } }
        public override bool IsSupportDLO { get { return true; } }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelEC394 : CameraModel
    {
        public CameraModelEC394()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelEC407 : CameraModel
    {
        public CameraModelEC407()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelEC398 : CameraModel
    {
        public CameraModelEC398()
        {
        }
    }

    /// <summary>
    /// Only IsSupportPresetParam is overridden, fixed at true.
    /// </summary>
    class CameraModelK405 : CameraModel
    {
        // レンジテーブル用プリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// Only IsSupportPresetParam is overridden, fixed at true.
    /// </summary>
    class CameraModelK408 : CameraModel
    {
        // レンジテーブル用プリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// Fixes IsSupportEFS at false and IsSupportPresetParam at true.
    /// </summary>
    class CameraModelK406 : CameraModel
    {
        // 効果の高いISで撮影する時以外対してがレンズ側でOFFにするので手振れ補正はサポート不要
        public override bool IsSupportEFS { get { return false; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// Only IsSupportPresetParam is overridden, fixed at true.
    /// </summary>
    class CameraModelK417 : CameraModel
    {
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK422 : CameraModel
    {
        public CameraModelK422()
        {
        }
    }

    /// <summary>
    /// Adds no overrides; every capability is CameraModel's own.
    /// </summary>
    class CameraModelK432 : CameraModel
    {
        public CameraModelK432()
        {
        }
    }

    /// <summary>
    /// IsSupportPresetParam and IsSupportAsymmetryUnsharpMask return true;
    /// IsSupportPresetAsymmetryUnsharpMask is left to CameraModel.
    /// </summary>
    class CameraModelEC412 : CameraModel
    {
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
    }

    /// <summary>
    /// IsSupportAsymmetryUnsharpMask and IsSupportPresetParam return true;
    /// IsSupportPresetAsymmetryUnsharpMask is left to CameraModel.
    /// </summary>
    class CameraModelK433 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides, IsSupportAsymmetryUnsharpMask, IsSupportPresetAsymmetryUnsharpMask and
    /// IsSupportPresetParam, return true.
    /// </summary>
    class CameraModelK424 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// IsSupportAsymmetryUnsharpMask and IsSupportPresetParam return true; the preset unsharp mask
    /// flag is left to CameraModel.
    /// </summary>
    class CameraModelK436 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// IsSupportPresetParam and IsSupportAsymmetryUnsharpMask return true; the preset unsharp mask
    /// flag is left to CameraModel.
    /// </summary>
    class CameraModelEC811 : CameraModel
    {
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
    }

    /// <summary>
    /// IsSupportAsymmetryUnsharpMask and IsSupportPresetParam return true; the preset unsharp mask
    /// flag is left to CameraModel.
    /// </summary>
    class CameraModelK437 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// IsSupportPresetParam and IsSupportAsymmetryUnsharpMask return true; the preset unsharp mask
    /// flag is left to CameraModel.
    /// </summary>
    class CameraModelEC812 : CameraModel
    {
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
    }

    /// <summary>
    /// All three overrides, IsSupportAsymmetryUnsharpMask, IsSupportPresetAsymmetryUnsharpMask and
    /// IsSupportPresetParam, return true.
    /// </summary>
    class CameraModelK428 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// IsSupportAsymmetryUnsharpMask and IsSupportPresetParam return true; the preset unsharp mask
    /// flag is left to CameraModel.
    /// </summary>
    class CameraModelK435 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK421 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK453 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// IsSupportPresetParam and IsSupportAsymmetryUnsharpMask return true; the preset unsharp mask
    /// flag is left to CameraModel.
    /// </summary>
    class CameraModelK468 : CameraModel
    {
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK450 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK464 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// IsSupportPresetParam and IsSupportAsymmetryUnsharpMask return true; the preset unsharp mask
    /// flag is left to CameraModel.
    /// </summary>
    class CameraModelK465 : CameraModel
    {
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelD218 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK481 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK480 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK487 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// Overrides both unsharp mask properties to true but not IsSupportPresetParam, which it takes
    /// from CameraModel.
    /// </summary>
    class CameraModelK498 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK496 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK495 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK516 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK517 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelD227 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK518 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }

    /// <summary>
    /// All three overrides return true.
    /// </summary>
    class CameraModelK543 : CameraModel
    {
        // フィルム調シャープネス機能をサポートする
        public override bool IsSupportAsymmetryUnsharpMask { get { return true; } }
        // アンシャープマスク機能をサポートする
        public override bool IsSupportPresetAsymmetryUnsharpMask { get { return true; } }
        // IBISのプリセットパラメータをサポートする
        public override bool IsSupportPresetParam { get { return true; } }
    }
}
