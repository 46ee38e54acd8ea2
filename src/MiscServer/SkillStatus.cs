/*
 * Skill progress states, with Prepare as the default zero value.
 */
namespace MiscServer
{
	public enum SkillStatus
	{
		Prepare,
		Research,
		Finish
	}
}
