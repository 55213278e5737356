/*
 * Declares the kinds of networking message prompts: OK, yes/no, or try again.
 */
namespace zalsario
{
	public enum NETWORKING_MESSAGE_TYPE
	{
		OK,
		YES_NO,
		TRY_AGAIN
	}
	
}
