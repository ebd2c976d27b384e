namespace App.Text {
    /// <summary>
    /// The table of the library's hidden strings. Each entry returns its own key.
    /// </summary>
    static class TextTable {
        public static string TextEntry147() { return "TextEntry147"; }

        public static string TextEntry148() { return "TextEntry148"; }

        public static string TextEntry149() { return "TextEntry149"; }

        public static string TextEntry150() { return "TextEntry150"; }

        public static string TextEntry151() { return "TextEntry151"; }
    }
}
