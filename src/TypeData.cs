/*
 * Converts between values of any enum type T and their names or integers.
 */
using System;
using UnityEngine;

/// <summary>
/// 文字列からマイナス値でキャストしてはいけません
/// </summary>
public static class TypeData
{
    public static bool ContainsKey<T>( string targetKey )
    {
        foreach( T enumType in Enum.GetValues( typeof( T ) ) ) {
            // The name must match exactly, case included, so numeric strings never match here.
            if( enumType.ToString() == targetKey ) {
                return true;
            }
        }
        return false;
    }

    public static T KeyToType<T>( string targetKey )
    {
        return ( T )Enum.Parse( typeof( T ), targetKey );
    }

    public static T NoToType<T>( int targetNo )
    {
        // Enum.ToObject does not check that the number is defined, so 99 yields an unnamed value.
        return ( T )Enum.ToObject( typeof( T ), targetNo );
    }

    public static int GetTypeNum<T>()
    {
        return Enum.GetValues( typeof( T ) ).Length;
    }
}
