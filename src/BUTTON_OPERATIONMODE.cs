/*
 * Names the two directions a button press can step: next or previous.
 */
namespace POSRest
{
    public enum BUTTON_OPERATIONMODE
    {
         NEXT_BTN = 0
        ,PREV_BTN = 1
    }
}
