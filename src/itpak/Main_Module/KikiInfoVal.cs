/*
 * Reactive state for one entry of KikiPageItem.ListBoxItems: visibilities, labels, icons, property
 * name and value lists, error texts and selection flags. The constructor creates the set-mode
 * command and registers it in m_disposable. Dispose releases what that container holds, so it
 * should run once the entry leaves the list.
 */
using Microsoft.VisualBasic;
using Reactive.Bindings;
using System.Reactive.Disposables;
using System.Windows;

namespace itpak.Main_Module
{
    public  class KikiInfoVal
    {
        public ReactiveCommand<string> BtnSetModeCommand { get; set; }
        public ReactiveProperty<Visibility> KikiInfoVisi { get; set; } = new ReactiveProperty<Visibility>();
        public ReactiveProperty<Visibility> KikiSelectVisi { get; set; } = new ReactiveProperty<Visibility>();
        public ReactiveProperty<Visibility> SetModeVisi { get; set; } = new ReactiveProperty<Visibility>();
      

        public ReactiveCollection<Thickness> MarginList { get; set; } = new ReactiveCollection<Thickness>();

        public ReactiveProperty<string> BorderColor { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Label_No { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> No { get; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> KikiIcon { get; } = new ReactiveProperty<string>();
        /// <summary>
        /// Starts with a resource path rather than null, so a bound image has a source before the
        /// first update.
        /// </summary>
        public ReactiveProperty<string> PowerIcon { get; } = new ReactiveProperty<string>("/Resources/Blank.png");

        public ReactiveCollection<string> PropNameList { get; } = new ReactiveCollection<string>();
        public ReactiveCollection<string> PropValList { get; } = new ReactiveCollection<string>();

        public ReactiveCollection<string> InputValErrList { get; } = new ReactiveCollection<string>();

        public ReactiveCollection<Visibility> InputValErrVisi { get; set; } = new ReactiveCollection<Visibility>();

        public ReactiveCollection<bool> IsKikiselect { get; set; } = new ReactiveCollection<bool>();

        public ReactiveProperty<string> StatusColor { get; } = new ReactiveProperty<string>();

        /// <summary>
        /// Collects the disposables owned by this entry. In the shown code only BtnSetModeCommand
        /// is added, so Dispose does not release the reactive properties.
        /// </summary>
        private CompositeDisposable m_disposable { get; } = new CompositeDisposable();

        public KikiInfoVal()
        {
            BtnSetModeCommand = new ReactiveCommand<string>();
            m_disposable.Add(BtnSetModeCommand);
        }

        public void Dispose()
        {
            m_disposable.Dispose();
        }
    }
}
