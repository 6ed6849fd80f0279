/*
 * A FormatException subtype with only a parameterless constructor, so catch blocks can tell this
 * case apart from other format errors.
 */
using System;

namespace itpak.Solronix
{
    /// <summary>
    /// S1フォーマットにあてはまらない例外の場合に投げてcatch
    /// </summary>
    public class S1FormatException:FormatException
    {
        public S1FormatException()
        {
        }
    }
}
