/*
 * Carries the equipment that raised a capture-button press, together with its identification
 * result, for handlers of that event. Both values are fixed by the constructor and exposed
 * read-only.
 */
using System;

namespace TELRAVIK.Hardware.CardIdentify
{
    /// <summary>
    /// 拍摄按钮按下触发事件
    /// </summary>
    public class ButtonScanEventArgs : EventArgs
    {
        private ICardIdentifyEquipment mcEquip;

        public ButtonScanEventArgs(ICardIdentifyEquipment equip, CardIdentifyResult identifyResult)
        {
            mcEquip = equip;
            mcIdentifyResult = identifyResult;
        }

        public ICardIdentifyEquipment Equip
        {
            get { return mcEquip; }
        }

        private CardIdentifyResult mcIdentifyResult;

        public CardIdentifyResult IdentifyResult
        {
            get { return mcIdentifyResult; }
        }
    }

}
