using System.Collections.Generic;

namespace EvveVan
{
    /// <summary>
    /// What the profiles tell about one test: its students, objectives, grade scale, the question
    /// order of each key version and the test's name, teacher, class and period. Every part starts
    /// empty, so a test without profiles still has one.
    /// </summary>
    public class AssignmentDetail
    {
        public AssignmentDetail()
        {
            Students = new List<Student>();
            Standards = new List<Standard>();
            ItemStandards = new Dictionary<string, List<Standard>>();
            KeyVersionMap = new Dictionary<string, List<ItemInfo>>();
            MiscInfoMap = new Dictionary<string, string>();
            GradingScaleBreakpoints = new List<Breakpoint>();
        }

        public List<Student> Students { get; set; }

        public List<Standard> Standards { get; set; }

        /// <summary>
        /// Objectives of each question, keyed by the question number as text.
        /// </summary>
        public Dictionary<string, List<Standard>> ItemStandards { get; set; }

        /// <summary>
        /// Items of each key version, keyed by the version letter.
        /// </summary>
        public Dictionary<string, List<ItemInfo>> KeyVersionMap { get; set; }

        public Dictionary<string, string> MiscInfoMap { get; set; }

        public List<Breakpoint> GradingScaleBreakpoints { get; set; }
    }
}
