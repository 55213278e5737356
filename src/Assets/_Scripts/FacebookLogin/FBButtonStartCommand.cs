/*
 * Command that defines only an empty constructor and no Execute override.
 */
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario
{
    public class FBButtonStartCommand : Command 
    {
        public FBButtonStartCommand()
        {         
        
        }        
    }
}
