/*
 * Kinds of role records; the only member is 1, so the default 0 matches no member.
 */
namespace ETModel
{
    public enum RoleRecordType
    {
        RaceTowerRecord = 1,
    }
}
