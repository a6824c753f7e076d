/*
 * Holds shared timings and reference screen sizes, and compares the device's aspect ratio with a
 * reference size.
 */
using UnityEngine;

/// <summary>
/// 各メソッド共通の値を定義しておくクラス
/// </summary>
public static class ValueData
{
    //ステージ数
    public const float STAGE_NUM = 3f;

    // シーンフェード時間
    public const float SCENE_FADE_TIME = .2f;

    // ウィンドウのアニメーション時間
    public const float WINDOW_ANIMATION_TIME = .15f;

    // 640x960 3:4（Cube 画面下0.06f）16:9,2.25f、3:4-Iphone3Gs,3f、16:10-3f、5:3,3.75f）IphoneX,0.58f,iPhone,1136,2.56f.
    
    // スクリーンサイズデフォルト（iPhone4，4inch）
    public static readonly Vector2 SCREEN_SIZE_DEFAULT = new Vector2( SCREEN_SIZE_DEFAULT_WIDTH, SCREEN_SIZE_DEFAULT_HEIGHT );
    /// <summary>
    /// Constants are inlined at compile time, so SCREEN_SIZE_DEFAULT above can use them though they
    /// are declared after it.
    /// </summary>
    private const float SCREEN_SIZE_DEFAULT_WIDTH = 640f;
    private const float SCREEN_SIZE_DEFAULT_HEIGHT = 960f;

    //スクリーンサイズ
    public static readonly Vector2 SCREEN_SIZE_640_960 = new Vector2( 640f , 960f );
    public static readonly Vector2 SCREEN_SIZE_640_1136 = new Vector2( 640f , 1136f );

    // スクリーンサイズの比率を返す
    public static float GetScreenSizeRate(Vector2 defaultScreenSize , bool isStandardHeight ) {
        //Screen.width * defaultScreenSize / Screen.currentScreenSize <= defaultScreenSizeで一定のサイズが保てる
        //（ Screen.dafultSize / Screen.currentSize )/(Screen.currentSize/Screen.dafultSize)=(Screen.default/Screen.current)^2

        if( isStandardHeight ) {
            // Divides the reference height-to-width ratio by the device's, with a float cast to
            // avoid integer division; 640x960 on a 1080x1920 screen gives 1.5 / 1.778, about 0.84.
            return ( defaultScreenSize.y / defaultScreenSize.x ) / ( ( float )Screen.height / Screen.width );
        } else {
            // The same comparison with width over height: 640x960 on 1080x1920 gives 0.667 /
            // 0.5625, about 1.19, so a value above 1 means the device is narrower than the
            // reference.
            return ( defaultScreenSize.x / defaultScreenSize.y ) / ( ( float )Screen.width / Screen.height );
        }
    }
    
    /// <summary>
    /// Uses the 640x960 default and the width-based ratio.
    /// </summary>
    public static float GetScreenSizeRate() {
        return GetScreenSizeRate( SCREEN_SIZE_DEFAULT , false );
    }
    
    /// <summary>
    /// スクリーンサイズの比率の距離を返す
    /// </summary>
    /// <returns>返せるディスプレイサイズの長さが最大値のものを返す</returns>
    public static float GetScreenSizeRateDistance( Vector2 defaultScreenSize ) {
        //縦の長さの比率（あまりの距離）
        //縦の比率デフォルト - 縦の比率実環境;
        float heightValue = ( defaultScreenSize.y / defaultScreenSize.x ) - ( ( float )Screen.height / Screen.width );

        //横の長さの比率（あまりの距離）
        //横の比率デフォルト - 横の比率実環境;
        float widthValue = ( defaultScreenSize.x / defaultScreenSize.y ) - ( ( float )Screen.width / Screen.height );

        // 上記から大きい値を出す
        return Mathf.Max( heightValue , widthValue );
    }
}
