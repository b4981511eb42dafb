/*
 * Lets an object say whether it uses a given sprite collection and rebuild it on demand.
 */
namespace tk2dRuntime
{
	public interface ISpriteCollectionForceBuild
	{
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);

		void ForceBuild();
	}
}
