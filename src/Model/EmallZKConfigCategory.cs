/*
 * Singleton category whose table name goes to the base constructor; the table loads once, when the
 * static Instance is initialized.
 */
namespace ETModel
{
    public class EmallZKConfigCategory : EmallConfigCategory
    {
        public static EmallZKConfigCategory Instance { get; } = new EmallZKConfigCategory();

        private EmallZKConfigCategory() : base("EmallZKConfig")
        {
        }
    }
}
