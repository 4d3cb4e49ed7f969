/*
 * Declares a separate internal list type that adds no members to GenericList.
 */
using ibex4.collections;

namespace ibex4.destinations.pdf {
  internal class ListOfWritables : GenericList {}
}
