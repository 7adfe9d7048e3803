/*
 * Names seven spell kinds, numbered from zero by declaration order.
 */
using UnityEngine;

namespace Spell
{
  public enum spells
  {
    fire,
    flare,
    thunder,
    storm,
    earth,
    arcane,
    /// <summary>
    /// Adding members after blast keeps existing numeric values unchanged.
    /// </summary>
    blast
  }
}
