/*
 * Declares a camera model class whose IsSupportEFS getter returns false.
 */
namespace BellaLin
{
    class CameraModelK218 : CameraModel
    {
        // 内蔵レンズ付きのため手振れ補正（EFS)は未サポート
        public override bool IsSupportEFS { get { return false; } }
    }
}
