/*
 * Holds fixed event keys, share text and leaderboard keys, and builds the share message and
 * leaderboard key from the stage number and score kept by CacheManager. GetShareTextFormat needs a
 * CacheManager in the scene when called.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 環境に応じた値を設定するクラス
/// </summary>
public static class Config
{
    /************ Flurryキー情報 ******************************/

    public const string FLURRY_GAME_START_KEY = "T_GAME_START";
    /// <summary>
    /// string.Format fills these formats by putting a level number or play count in place of {0}.
    /// </summary>
    public const string FLURRY_GAME_START_LEVEL_KEY = "T_GAME_START:Lv{0}";
    public const string FLURRY_PLAY_COUNT_KEY_FORMAT = "PLAY_COUNT:{0}";

    /************ シェア情報 ******************************/

    //共通ストアURL
    public const string STORE_URL = "https://goo.gl/DUp5L5";
    //バインURL
    private const string VINE_URL = "";
    //共通タグ
    private const string TAG = "#ゴールできたら神3DLite #zenleto\n";
    // シェアメッセージのフォーマット
    private static readonly Dictionary<ShareLocation, string> JAPANESE_SHARE_MESSAGE_FORMAT_DICT = new Dictionary<ShareLocation, string> {
        { ShareLocation.Title, "ゴールできたら神の新シリーズ！\n今度はちっちゃくなって帰ってきた！\n" },
        { ShareLocation.Result, string.Empty },
        { ShareLocation.Clear, "【{0}】クリアー！！\n" },
        { ShareLocation.Miss, "【{0}】Score : {1}%で死亡！\n" }
    };
    public static string GetShareTextFormat( ShareLocation location )
    {
        // A ShareLocation missing from the dictionary throws KeyNotFoundException; Title and
        // Result come back unformatted.
        var messageFormat = JAPANESE_SHARE_MESSAGE_FORMAT_DICT[ location ];
        var stageNames = new Dictionary<int, string> {
            { 1, "ゴールできたら天才" },
            { 2, "ゴールできたら神" },
            { 3, "ゴールできたら絶対神" }
        };
        var stageNo = SingletonMonoBehaviour<CacheManager>.Instance.StageNo;
        // Score is kept as a fraction and shown as a rounded percent, so 0.456 becomes 46.
        var score = Mathf.RoundToInt( SingletonMonoBehaviour<CacheManager>.Instance.Score * 100 );

        // Clear and Miss look up the stage name, so a StageNo outside 1 to 3 throws
        // KeyNotFoundException here.
        if( location == ShareLocation.Clear ) {
            messageFormat = string.Format( messageFormat, stageNames[ stageNo ] );
        } else if( location == ShareLocation.Miss ) {
            messageFormat = string.Format( messageFormat, stageNames[ stageNo ], score );
        }
        // The tag ends with a newline, so the store link sits on its own line.
        return messageFormat + TAG + STORE_URL;
    }

    /************ ランキング情報 ******************************/

    //iOSランキングキー
    private const string IOS_RANKING_KEY_FORMAT = "bestscore_goalgod3dlite" + "{0}";

    // Android用ランキングキーリスト
    private static readonly List<string> ANDROID_RANKING_KEY_LIST = new List<string> { "YOUR_LEADERBOARD_ID_STAGE_1", "YOUR_LEADERBOARD_ID_STAGE_2", "YOUR_LEADERBOARD_ID_STAGE_3" };
    public static string GetRankingKey( int stageNo )
    {
        // Stage numbers start at 1, so stage 1 maps to index 0, and values outside 1 to 3 throw
        // ArgumentOutOfRangeException.
        return ANDROID_RANKING_KEY_LIST[ stageNo - 1 ];
    }

    /************ 端末情報 ******************************/
    public static bool IsJapanese()
    {
        return Application.systemLanguage == SystemLanguage.Japanese;
    }
}
