/*
 * Singleton category whose table name goes to the base constructor; the table loads once, when the
 * static Instance is initialized.
 */
namespace ETModel
{
    public class EmallQQConfigCategory : EmallConfigCategory
    {
        public static EmallQQConfigCategory Instance { get; } = new EmallQQConfigCategory();

        private EmallQQConfigCategory() : base("EmallQQConfig")
        {
        }
    }
}
