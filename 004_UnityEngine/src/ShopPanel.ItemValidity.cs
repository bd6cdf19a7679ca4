/*
 * Declares a struct, nested in the shop panel, that groups three integer arrays.
 */
using Protocols;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 商店
/// </summary>
public partial class ShopPanel : UIControllerBase
{
    #region ------Public------

    /// <summary>
    /// Default instances leave all three arrays null until assigned.
    /// </summary>
    public struct ItemValidity
    {
        public int[] gold;
        public int[] diamond;
        public int[] validity;
    }

    #endregion
}
