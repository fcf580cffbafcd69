namespace BellaLin
{
    /// <summary>
    /// The lens registration dialog of the models that support film-style sharpness.
    /// </summary>
    public class AsymmetryUnsharpMaskSetting : LensAdjustSetting
    {
    }
}
