namespace ZendeRia.Tools.Translate
{
    public class PopupConfig
    {
        /// <summary>
        /// The popup's caption: the text that was sent.
        /// </summary>
        public string TitleText { get; set; }

        /// <summary>
        /// The translation, with literal \n sequences where its lines break.
        /// </summary>
        public string MessageText { get; set; }
    }
}
