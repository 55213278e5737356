/*
 * Contract for a battle asset store: a string-keyed dictionary of untyped objects, plus CleanAll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace zalsario
{
    public interface IBattleAssetManager
    {
        IDictionary<string, object> assets
        {
            get;
            set;
        }

        void CleanAll();
    }
}
