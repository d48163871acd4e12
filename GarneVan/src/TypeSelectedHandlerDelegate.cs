/*
 * Callback shape that receives an object and a Type and returns nothing.
 */
using System;

namespace GarneVan
{
    public delegate void TypeSelectedHandlerDelegate(Object value, Type methodToCallType);
}
