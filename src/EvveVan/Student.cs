/*
 * A student of a test, held in AssignmentDetail's Students list.
 */
namespace EvveVan
{
    public class Student
    {
        public string Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
