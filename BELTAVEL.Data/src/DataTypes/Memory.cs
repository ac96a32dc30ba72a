/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using System;
using BELTAVEL.Data.PDDriver;

namespace BELTAVEL.Data.DataTypes
{
  public class Memory
  {
    public Memory()
    {
    }
  }
}
