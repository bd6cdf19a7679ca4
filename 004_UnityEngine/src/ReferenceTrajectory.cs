/*
 * Singleton component that holds a private target Entity reference.
 */
using UnityEngine;

public class ReferenceTrajectory : DynamicMonoSingleton<ReferenceTrajectory>
{
    private Entity TarEntity;
}
