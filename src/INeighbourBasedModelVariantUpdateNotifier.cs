/*
 * Lets other components learn when a neighbour-driven model swap has happened.
 */
using System;
namespace Timberborn.ModelVariantSystem;
public interface INeighbourBasedModelVariantUpdateNotifier {
    event EventHandler ModelUpdated;
}
