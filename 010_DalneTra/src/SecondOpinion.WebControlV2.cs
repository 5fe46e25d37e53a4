/*
 * Declares two empty page classes, the second deriving from the first.
 */
namespace DalneTra
{
    #region SOBasePageV2
    public class SOBasePageV2 {}
    #endregion

    #region SOFormBasePageV2
    public class SOFormBasePageV2 : SOBasePageV2 {}
    #endregion
}
