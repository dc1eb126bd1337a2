/*
 * Holds a team's power as a 64-bit value that can be set.
 */
namespace ETModel
{
    public class Team
    {
        public long Power { get; set; }
    }
}
