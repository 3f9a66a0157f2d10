/*
 * Holds a skill's id and name; getName returns the stored name.
 */
namespace Net {
    public class SkillInfo : IRecord {
        public int id;
        public string name;

        public string getName() {
            return name;
        }
    }
}
