/*
 * Binds a handler to an item, so that a menu click event passes that item and the handler's
 * MethodToCallType to OnTypeSelectedHandlerEvent.
 */
using System;

namespace GarneVan
{
  public class HandlerMenuClicked
  {
    private TypeSelectedHandler handler;
    private object item;

    public HandlerMenuClicked(TypeSelectedHandler handler, object item)
    {
      this.handler = handler;
      this.item = item;
    }

    public void MenuClicked(object sender, EventArgs e)
    {
      handler.OnTypeSelectedHandlerEvent(item, handler.MethodToCallType);
    }
  }
}
