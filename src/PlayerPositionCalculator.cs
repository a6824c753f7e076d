using UnityEngine;

/// <summary>
/// プレイヤーキャラの位置計算
/// </summary>
public static class PlayerPositionCalculator
{
    /// <summary>
    /// 1フレーム後の位置 前に走り、重力で落ち、床の上でy=0を下回ったら着地する
    /// </summary>
    public static Vector3 Calc( Player player )
    {
        var controller = SingletonMonoBehaviour<PlayerController>.Instance;
        var position = player.transform.position;

        controller.VelocityY += controller.GRAVITY * Time.deltaTime;
        position.z += SingletonMonoBehaviour<GameManager>.Instance.PlayerSpeed * Time.deltaTime;
        position.y += controller.VelocityY * Time.deltaTime;
        position += controller.OutsideForce;

        // Only a floor right under y 0 catches the fall; over a gap y goes below 0.
        if( position.y < 0 && controller.VelocityY <= 0 && Physics.Raycast( new Vector3( position.x, 0.5f, position.z ), Vector3.down, 1f ) ) {
            position.y = 0;
            controller.VelocityY = 0;
            player.ChangeBody( Player.BodyType.Run );
        }
        return position;
    }
}
