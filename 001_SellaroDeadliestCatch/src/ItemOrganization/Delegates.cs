/*
 * Declares a parameterless callback that returns a Unity Transform when invoked.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.ItemOrganization
{
    public delegate Transform GetTransform();
}
