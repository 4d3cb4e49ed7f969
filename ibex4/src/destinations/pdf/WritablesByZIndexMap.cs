/*
 * Declares a separate internal sorted-list type that adds no members to IbexSortedList.
 */
using ibex4.collections;

namespace ibex4.destinations.pdf {
  internal class WritablesByZIndexMap : IbexSortedList {}
}
