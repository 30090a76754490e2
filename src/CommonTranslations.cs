/*
 * Holds the fixed English texts the combo lists as commands, and the placeholder it shows when
 * selections differ. Each read-only static property returns the same literal, so the tests can
 * compare the listed items against these properties.
 */
namespace MekmTranslator
{
    /// <summary>
    /// Texts shared by the controls: the commands and placeholders of the combos.
    /// </summary>
    public static class CommonTranslations
    {
        public static string DifferentSettings
        {
            get
            {
                // Shown in the combo's empty entry when the value is null, which sets that case
                // apart from an empty value.
                return "(different settings)";
            }
        }

        public static string AddElement
        {
            get
            {
                return "Add new...";
            }
        }

        public static string SelectNothing
        {
            get
            {
                return "Select nothing";
            }
        }

        public static string CopyFromExtraField
        {
            get
            {
                return "Copy from extra field";
            }
        }
    }
}
