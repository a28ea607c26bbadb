/*
 * Lets the user pick several values for one report parameter from a searchable list and returns
 * the choice to the previous page. OnNavigatingTo reads which parameter is being edited to choose
 * the title. OnNavigatedTo takes the MultiSelectListItems, selects every item when nothing was
 * selected before, and shows them sorted by name. Search text filters the shown list, and a tap
 * toggles an item's IsSelected. ParameterSet rebuilds SelectedNames and the comma-joined
 * ConcatenatedNames, then goes back with them. All handlers work on the shared
 * _localMultiSelectItems, so OnNavigatedTo must run first.
 */
using RalmeMex.Common;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class ReportDetailsSelectorViewModel : BaseViewModel, IReportDetailsSelectorViewModel
    {
        /// <summary>
        /// Full item set and selection result passed in by the previous page. The shown list holds
        /// references to the same items, so toggling an item in the list changes it here too.
        /// </summary>
        MultiSelectListItems _localMultiSelectItems;
        private ObservableCollection<MultiSelectListItem> _localMultiSelectLists;
        public Command OnSearchTextChangedCommand
        {
            get
            {
                return new Command<string>((_searchText) =>
                {
                    TextChangedHandler(_searchText);
                });
            }
        }

        public Command OnParameterTapped
        {
            get
            {
                return new Command<MultiSelectListItem>((_selectedReportParameter) =>
                {
                    ParameterTappedHandler(_selectedReportParameter);
                });
            }
        }
        public DelegateCommand ParameterSet { get; }
        public DelegateCommand ClearSelectionCommand { get; }

        public ReportDetailsSelectorViewModel(INavigationServiceExtension navigationService)
        {
            // A null navigation service is rejected at construction.
            NavigationService = navigationService ?? throw new ArgumentException("navigationService");
            ParameterSet = new DelegateCommand(() =>
            {
                ParameterSetHandler();
            });
            ClearSelectionCommand = new DelegateCommand(() =>
            {
                ClearSelectionCommandHandler();
            });



        }

        /// <summary>
        /// Deselects every item and empties SelectedNames and ConcatenatedNames without navigating.
        /// </summary>
        private void ClearSelectionCommandHandler()
        {
            foreach(var item in _localMultiSelectItems.MultiSelectInputListItems.Where(a => a.IsSelected))
            {
                item.IsSelected = false;
            }
            _localMultiSelectItems.SelectedNames.Clear();
            _localMultiSelectItems.ConcatenatedNames = string.Empty;
        }

        private void ParameterSetHandler()
        {
            _localMultiSelectItems.SelectedNames.Clear();
            _localMultiSelectItems.ConcatenatedNames = string.Empty;
            foreach (var item in _localMultiSelectItems.MultiSelectInputListItems.Where(a => a.IsSelected))
            {
                _localMultiSelectItems.SelectedNames.Add(item);
                _localMultiSelectItems.ConcatenatedNames = _localMultiSelectItems.ConcatenatedNames + item.DisplayItemName + ", ";
            }
            // Drops the trailing ", " left by the loop: with A and B selected, "A, B, " becomes
            // "A, B". With nothing selected, the string stays empty.
            if (_localMultiSelectItems.ConcatenatedNames.Length > 2) {
                _localMultiSelectItems.ConcatenatedNames = _localMultiSelectItems.ConcatenatedNames.Remove(_localMultiSelectItems.ConcatenatedNames.Length - 2);
            }
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("SelectedParameters", _localMultiSelectItems);
            parameters.Add("ReportParameterName", _reportParameterName);
            NavigationService.GoBackAsync(parameters);
        }


        private string _searchText;
        public ObservableCollection<MultiSelectListItem> LocalMultiSelectLists
        {
            get { return _localMultiSelectLists; }
            set
            {
                _localMultiSelectLists = value;
                RaisePropertyChanged("LocalMultiSelectLists");
            }
        }
        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                _searchText = value;
                // Filtering runs only when the text is cleared or has at least three characters;
                // typing one or two characters keeps the current list.
                if (string.IsNullOrEmpty(_searchText) || _searchText.Length > 2)
                {
                   OnSearchTextChangedCommand.Execute(_searchText);
                }
                RaisePropertyChanged("SearchText");
            }
        }
        string _reportParameterName;
        private string _reportParameterTitle;
        public string ReportParameterTitle
        {
            get
            {
                return _reportParameterTitle;
            }
            set
            {
                _reportParameterTitle = value;
                RaisePropertyChanged("ReportParameterTitle");
            }
        }

        MultiSelectListItem _selectedReportParameter;
        public MultiSelectListItem SelectedReportParameter
        {
            get { return _selectedReportParameter; }
            set
            {
                _selectedReportParameter = value;
                if (_selectedReportParameter == null)
                    return;
                // A non-null selection toggles the item, then the property is reset to null. The
                // nested set returns early, and no selection remains, so tapping the same row
                // again is a new change.
                OnParameterTapped.Execute(_selectedReportParameter);
                this.SelectedReportParameter = null;
            }
        }

        private void ParameterTappedHandler(MultiSelectListItem selectedReportParameter)
        {
            if(selectedReportParameter != null)
            {

                // The tapped item is flipped, then every item in the full set with the same Id
                // gets that state, so entries sharing an Id stay in step.
                selectedReportParameter.IsSelected = !selectedReportParameter.IsSelected;
                foreach (var item in _localMultiSelectItems.MultiSelectInputListItems.Where( a => a.Id == selectedReportParameter.Id))
                {
                    item.IsSelected = selectedReportParameter.IsSelected;
                }

            }
            
        }

        private void TextChangedHandler(string filterText)
        {
            // Matching is a case-insensitive substring test on DisplayItemName. Text equal to the
            // translated search placeholder counts as empty and restores the full list.
            if (!string.IsNullOrEmpty(filterText) && !filterText.Equals(AppConfig.Translate.GetValue("REPORT_PARAMAETER_SEARCH_PLACE_HOLDER")))
            {
                LocalMultiSelectLists = new ObservableCollection<MultiSelectListItem>(_localMultiSelectItems.MultiSelectInputListItems.Where(a => a.DisplayItemName.ToLower().Contains(filterText.ToLower())));
            }
            else
            {
                // The restored list follows the stored order of MultiSelectInputListItems.
                LocalMultiSelectLists = new ObservableCollection<MultiSelectListItem>(_localMultiSelectItems.MultiSelectInputListItems);
            }
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            _reportParameterName = parameters["ReportParameterName"] as string;

            // Only "AreaName" gets the area title; any other parameter name gets the checklist
            // title.
            if(_reportParameterName.Equals("AreaName"))
            {
                ReportParameterTitle = AppConfig.Translate.GetValue("REPORT_PARAMETER_AREA_TITLE");
            }
            else
            {
                ReportParameterTitle = AppConfig.Translate.GetValue("REPORT_PARAMETER_CHECKLIST_TITLE");
            }
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters != null && parameters.Count > 0)
            {   
                _localMultiSelectItems= parameters["ReportParameter"] as MultiSelectListItems;

            // With no previous selection, every item starts selected: a first visit with 5 areas
            // shows all 5 ticked.
            if (_localMultiSelectItems.SelectedNames.Count == 0)
                {
                    foreach (var item in _localMultiSelectItems.MultiSelectInputListItems)
                    {
                        item.IsSelected = true;
                    }
                }
                // The first shown list is sorted by DisplayItemName and built as a new collection,
                // so the view gets a single property change.
                LocalMultiSelectLists =  new ObservableCollection<MultiSelectListItem>(_localMultiSelectItems.MultiSelectInputListItems.OrderBy(x => x.DisplayItemName).ToList());
            }
        }
    }


}
