/*
 * Shows one dialogue entry at a time in a speaker box and types it out character by character with
 * a click sound, in pages of at most three text lines. A caller picks a dialogue set with
 * LoadDialogs, then starts an entry by index through DialogueComplete or UpdateDialogue. Those
 * methods set the speaker name, portrait and content, then call TextPop, which steps TypingText on
 * a repeating delay and then runs TypeComplete. Clicks arrive through the Ui_Click event and reach
 * ClickComplete, which finishes the current page, starts the next page, or ends the entry by
 * running the stored callback.
 */
using System;
using System.Collections.Generic;
using game.manager;
using other;
using TMPro;
using Translator;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ui
{
    public class Dialog_Panel : SingletonPanel<Dialog_Panel>
    {
        private Image headImage;
        private TranslatorTextMeshPro dialogueText;
        private LanguageTextMeshProUGUI speakerText;

        /// <summary>
        /// Entries of the set chosen by LoadDialogs; DialogueComplete indexes into it, so
        /// LoadDialogs must run first.
        /// </summary>
        List<Character_Dialog> dialogs;
        bool isComplete = false;
        /// <summary>
        /// Counts typing steps since the last click sound and carries over between pages; with
        /// typingInterval 4 the sound plays on steps 1, 5, 9 and so on.
        /// </summary>
        int currentTyping;

        /// <summary>
        /// Delay in seconds between typing steps, passed to the loop in TextPop.
        /// </summary>
        static readonly float typeTime = 0.015f;
        UnityAction completeAction;
        RectTransform arrow;

        public override LayerType TargetLayerType => LayerType.StaticUi;

        float eachLineWidth = 640;
        /// <summary>
        /// Height of one text line; a page is full once the text's preferred height passes three of
        /// these, i.e. 108.
        /// </summary>
        int eachLineHeight = 36;

        bool isTyping = false;
        int typingInterval = 4;

        /// <summary>
        /// Index one past the last shown character, so the visible text is content from
        /// currentStartIndex up to this index.
        /// </summary>
        int currentClipIndex = 0;
        /// <summary>
        /// Index in content where the current page begins.
        /// </summary>
        int currentStartIndex = 0;
        string content;
        data.TypeSingletonAudioSource typeSingletonAudioSourceClip;

        public static Dialog_Panel Load()
        {
            return Create(so.SingletonSo<data.RefrenceSO>.Instance.DialoguePanelObj);
        }

        public Dialog_Panel(Transform trans) : base(trans)
        {
            var Dialog = trans.Find("Dialog").transform;
            headImage = Dialog.Find("Look").GetComponent<Image>();
            dialogueText = Dialog.Find("DialogueText").GetComponent<TranslatorTextMeshPro>();
            speakerText = Dialog.Find("SpeakerText").GetComponent<LanguageTextMeshProUGUI>();
            typeSingletonAudioSourceClip = trans.GetComponent<data.TypeSingletonAudioSource>();
            arrow = Dialog.Find("Arrow").GetComponent<RectTransform>();
            // Subscribes to clicks for the panel's whole life; RemoveListener undoes it.
            BaseEvent<EventCenter>.Instance.AddListener<UnityEngine.InputSystem.InputAction.CallbackContext>("Ui_Click",
                UiConfirm);
        }

        public void LoadDialogs(DialogType dialogType)
        {
            // Replaces the active set and hides the panel until an entry is started.
            dialogs = Class_Singleton<game.ResourcesDataManager>.Instance.DialogsDic[dialogType].Dialogs;
            Hide();
        }

        public override void RemoveListener()
        {
            BaseEvent<EventCenter>.Instance.RemoveListener<UnityEngine.InputSystem.InputAction.CallbackContext>("Ui_Click",
                UiConfirm);
        }

        public void DialogueComplete(int dialogIndex, UnityAction completeAction = null)
        {
            // Cleared first so that a plain call hides the panel when it finishes; UpdateDialogue
            // sets it back to true only after this method returns.
            continueDialog = false;
            Show();
            // An index past the end leaves the panel shown with its earlier text and callback, and
            // no typing starts.
            if (dialogIndex >= dialogs.Count) return;
            this.completeAction = completeAction;
            var character_Dialog = dialogs[dialogIndex];
            content = character_Dialog.translateText;
            arrow.gameObject.SetActive(false);
            // Every entry starts on its first page.
            currentStartIndex = 0;
            speakerText.text = character_Dialog.nameText + ":";
            headImage.sprite = game.ResourcesDataManager.GetCharacterLook(character_Dialog.Speaker)
                .Looks[character_Dialog.Look];
            TextPop();
        }

        public void DialogueDontHide(int dialogIndex, UnityAction completeAction = null)
        {
            DialogueComplete(dialogIndex, completeAction);
        }

        private bool continueDialog = false;

        public void UpdateDialogue(int dialogIndex, UnityAction completeAction = null)
        {
            DialogueComplete(dialogIndex, completeAction);
            // Must follow DialogueComplete, which resets the flag to false; it is read only after
            // the last page is clicked, so ClickComplete then leaves the panel shown.
            continueDialog = true;
        }

        void UiConfirm(UnityEngine.InputSystem.InputAction.CallbackContext context)
        {
            // Reacts only to the started phase of the input, so one press counts once, and only
            // while the panel is visible and LayerPanel.Instance.isFontNull is true.
            if (context.started && !this.IsHide && LayerPanel.Instance.isFontNull)
            {
                ClickComplete();
            }
        }

        public void TextPop()
        {
            currentClipIndex = currentStartIndex;
            arrow.gameObject.SetActive(false);
            isTyping = true;
            // TypingText is the repeated step and TypeComplete the finishing call; the loop
            // condition reads isTyping, so clearing that flag at the end of the text, on a full
            // page or on a click ends the stepping.
            Mono_Extend.LoopDelayExecute(Mono_Manager.Instance, typeTime,
                () => { return !isTyping; },
                TypingText, TypeComplete);
        }

        void TypingText()
        {
            if (!isTyping) return;
            if (currentClipIndex >= content.Length)
            {
                isTyping = false;
                return;
            }
            // Plays the sound when the counter is at 0, then restarts the count.
            if (currentTyping % typingInterval == 0)
            {
                this.typeSingletonAudioSourceClip.PlayClip();
                currentTyping = 0;
            }

            currentTyping++;
            currentClipIndex++;
            // Shows content from the page start up to the new clip index.
            dialogueText.text.text = content.Substring(currentStartIndex, currentClipIndex - currentStartIndex);
            // Typing stops one character before the end or once the text goes past three lines;
            // TypeComplete then adds any remaining characters that still fit.
            if (currentClipIndex == content.Length - 1)
            {
                isTyping = false;
            }
            else if (dialogueText.text.preferredHeight > eachLineHeight * 3)
            {
                isTyping = false;
            }
        }

        void TypeComplete()
        {
            // Fills the rest of the page at once, adding characters until the text reaches three
            // lines or content ends, whether typing stopped on its own or after a click.
            while (currentClipIndex < content.Length && dialogueText.text.preferredHeight < eachLineHeight * 3)
            {
                currentClipIndex++;
                dialogueText.text.text = content.Substring(currentStartIndex, currentClipIndex - currentStartIndex);
            }

            isTyping = false;
            arrow.gameObject.SetActive(true);
            // When text remains, the last added character is the one that pushed past three lines,
            // so it is left off here. ClickComplete starts the next page at currentClipIndex - 1,
            // so that character opens it. E.g. start 0 and overflow at 50 show characters 0–48,
            // and the next page starts at 49.
            if (currentClipIndex < content.Length)
            {
                dialogueText.text.text =
                    content.Substring(currentStartIndex, currentClipIndex - currentStartIndex - 1);
            }
            else
            {
                dialogueText.text.text = content.Substring(currentStartIndex, currentClipIndex - currentStartIndex);
            }
        }

        void ClickComplete()
        {
            // A click during typing only clears isTyping, which stops the loop and lets
            // TypeComplete finish the page; a second click is needed to move on.
            if (isTyping)
            {
                isTyping = false;
                return;
            }

            if (currentClipIndex < content.Length)
            {
                isTyping = false;
                // The next page begins with the character that was left off this one.
                currentStartIndex = currentClipIndex - 1;
                TextPop();
            }
            else
            {
                isTyping = false;
                // The callback runs once and is then cleared, so a later click on the finished
                // page does not run it again.
                completeAction?.Invoke();
                completeAction = null;
                if (!continueDialog)
                {
                    Hide();
                }
            }
        }
    }
}
