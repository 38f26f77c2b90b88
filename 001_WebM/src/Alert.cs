using System;

namespace WebM
{
    /// <summary>
    /// Holds one pending alert. The ID comes from a static counter shared by every instance,
    /// starting at 1, so IDs are unique within the process and zero is never issued.
    /// </summary>
    public class Alert
    {
        /// <summary>
        /// Unique alert ID
        /// </summary>
        private int ID;
        private DateTime received;
        /// <summary>
        /// Alert body
        /// </summary>
        private string message;
        /// <summary>
        /// Alert subject
        /// </summary>
        private string title;
        // Public ro properties
        /// <summary>
        /// Unique alert ID
        /// </summary>
        public int Id { get { return ID; } }
        // Static
        private static int counter = 1;
        /// <summary>
        /// Create a new alert
        /// </summary>
        /// <param name="title">Alert subject</param>
        /// <param name="message">Alert body</param>
        public Alert(string title, string message)
        {
            // Incremented atomically, so alerts built from more than one thread at once still get
            // distinct IDs.
            this.ID = System.Threading.Interlocked.Increment(ref Alert.counter) - 1;
            this.title = title;
            this.message = message;
            // Set the alert time as the current DateTime
            this.received = DateTime.Now;
        }
        /// <summary>
        /// Create a new alert
        /// </summary>
        /// <param name="title">Alert subject</param>
        /// <param name="message">Alert body</param>
        /// <param name="nameTag">Tag used to look up the alert</param>
        public Alert(string title, string message, string nameTag)
        {
            this.ID = System.Threading.Interlocked.Increment(ref Alert.counter) - 1;
            this.title = title;
            this.message = message;
            // Left null by the two-argument constructor; lookups by tag compare with ==, so a null
            // tag matches other null tags.
            this.nameTag = nameTag;
            // Set the alert time as the current DateTime
            this.received = DateTime.Now;
        }

        public string nameTag;
    }
}
