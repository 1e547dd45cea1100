using MIROLIX.Common.Types;
using MIROLIX.ElteBex.Properties;
using System.Drawing.Printing;

namespace App.Printing
{
	/// <summary>
	/// Lays races onto pages. A new page starts when the next item does not fit. When
	/// onlySelectedTrack is set, a new page also starts whenever the track changes from the
	/// previous race.
	/// </summary>
	class RacePrinter : PrintJob
	{
		public RacePrinter(RaceCollection races, PrintDocument printDocument, bool onlySelectedTrack)
			: base(printDocument, PrintZoom.Normal)
		{
			Track previousTrack = null;
			PrintPage cardPrinter = new PrintPage(Document.DefaultPageSettings, ZoomFactor);
			cardPrinter.VerticalSpacing = 3f;
			// With no races, no page is added at all.
			if (races.Count > 0)
			{
				Pages.AddPage(cardPrinter);
			}

			foreach (Race race in races)
			{
				RaceSheet raceCard = new RaceSheet(race);
				raceCard.ShowRaceHeader = true;
				// previousTrack is null for the first race, so the track check never breaks before
				// the first item.
				if (!cardPrinter.ItemFits(raceCard) || (onlySelectedTrack && previousTrack != null && race.Track != previousTrack))
				{
					cardPrinter = new PrintPage(Document.DefaultPageSettings, ZoomFactor);
					cardPrinter.VerticalSpacing = 3f;
					Pages.AddPage(cardPrinter);
				}

				// Add the race form for the current race.
				cardPrinter.AddPrintableItem(raceCard);

				// Notes are printed only when enabled in settings and when the race has a title.
				// They are added only when the card has something to show: FitsOnOnePage is true
				// only for a card that measured no title and no horse remarks.
				if (Settings.Default.PrintRaceNotes && race.HasTitleAnywhere)
				{
					RaceCard notesCard = new RaceCard(race);
					if (!notesCard.FitsOnOnePage)
					{
						new PrintElement.TextMeasurer(PrintableWidth, ZoomFactor);
						if (!cardPrinter.ItemFits(notesCard))
						{
							cardPrinter = new PrintPage(Document.DefaultPageSettings, ZoomFactor);
							cardPrinter.VerticalSpacing = 3f;
							Pages.AddPage(cardPrinter);
						}

						cardPrinter.AddPrintableItem(notesCard);
					}
				}

				// The track is compared by reference, not by value.
				previousTrack = race.Track;
			}
		}
	}
}
