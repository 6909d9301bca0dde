namespace Verifier.Controls
{
    /// <summary>
    /// Values of the user setting AutoEditOrdernumber (Configuration.User.AutoEditOrdernumber).
    /// </summary>
    public class MorpheusUserConfig
    {
        /// <summary>
        /// When the order number dialog opens by itself: never (0, the default), before each
        /// measurement, or when the order number changes.
        /// </summary>
        public enum AutoEditOrdernumberCommands
        {
            None = 0,
            BeforeMeasure = 1,
            OnOrderNumberChange = 2
        }
    }
}
