/*
 * Converts entity types to their enum names and back, parsing names without regard to case.
 */
using System;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Конвертация типа сущности в строку и обратно
    /// </summary>
    internal static class EntityTypeUtilites
    {
        internal static EntityType StringToET(string str)
        {
            try
            {
                return (EntityType)Enum.Parse(typeof(EntityType), str, true);
            }
            catch
            {
                // Any parse failure, including a null or unknown name, yields Common instead of an
                // exception.
                return EntityType.Common;
            }
        }

        internal static string ETToString(EntityType et)
        {
            return et.ToString();
        }
    }
}
