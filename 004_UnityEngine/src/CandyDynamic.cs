/*
 * Rocks the terrain block's "spin" child between -40 and 40 degrees about z, using a linear
 * DOTween rotation that yoyos forever and keeps the starting x and y angles.
 */
using DG.Tweening;
using UnityEngine;
public class CandyDynamic : BaseDynamic
{
  private Transform _space;

  protected override void StartDynamic()
  {
    this._space = this.TerrainBlock.Find("spin");
    // Kills earlier tweens on the transform so a restart does not stack rotations.
    ShortcutExtensions.DOKill(this._space, false);
    float x = this._space.eulerAngles.x;
    float y = this._space.eulerAngles.y;
    this._space.rotation = Quaternion.Euler(x, y, -40f);
    ShortcutExtensions.DORotate(this._space, new Vector3(x, y, 40f), 2f, RotateMode.Fast).SetLoops<Tweener>(-1, LoopType.Yoyo).SetEase<Tweener>(Ease.Linear);
  }

  protected override void UpdateDynamic()
  {
  }
}
