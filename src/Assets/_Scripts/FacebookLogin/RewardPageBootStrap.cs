/*
 * Context view that creates its RewardPageContext in Awake, passing itself as the root.
 */
using strange.extensions.context.impl;
namespace zalsario
{
    public class RewardPageBootStrap : ContextView 
    {        
        private void Awake()
        {
            context = new RewardPageContext(this);
        }
    }
}
