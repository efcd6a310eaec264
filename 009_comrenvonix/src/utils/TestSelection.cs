/*
 * Console test that drives two Selection objects sharing one context. Before each step it prints,
 * after "want", the observer output it expects, and the step's actual output follows "get", so a
 * reader compares the two by eye. TestSelectionContext only stores whichever Selection is current.
 * TestSelectionObserver prints its label, the selected elements, then "=" followed by "+" for each
 * added element and "-" for each removed one.
 */
using System;
namespace com.renvonix.utils
{

	public partial class TestSelection
	{
        public TestSelection()
        {
        }
        public class TestSelectionContext : ISelectionContext
		{
			private Selection currentSelection;
			public virtual Selection getCurrentSelection()
			{
				return currentSelection;
			}
            public virtual void setCurrentSelection(Selection currentSelection)
			{
				this.currentSelection = currentSelection;
			}
            public TestSelectionContext()
			{
			}
		}

		public static void  main(System.String[] args)
		{
            // Both selections take the same context, so activating one of them is expected to
            // involve the other, as the B-then-A expectation further down shows.
            ISelectionContext context = new TestSelection.TestSelectionContext();
			Selection lSelection = new Selection(context);
			Selection rSelection = new Selection(context);
			TestSelectionObserver lObserver = new TestSelectionObserver(lSelection, "A");
			TestSelectionObserver rObserver = new TestSelectionObserver(rSelection, "B");
			
			System.Console.Out.WriteLine("want");
			System.Console.Out.WriteLine("    A: =");
			System.Console.Out.WriteLine("get");
			lSelection.activate();
			System.Console.Out.WriteLine("want");
			System.Console.Out.WriteLine("    A: =");
			System.Console.Out.WriteLine("get");
			lSelection.deactivate();
			
			// Calls with no "want" block before them, such as this second deactivate and the start
			// and stop calls below, have no expected output written for them.
			lSelection.deactivate();
			
			System.Console.Out.WriteLine("want");
			System.Console.Out.WriteLine("    B: =");
			System.Console.Out.WriteLine("get");
			rSelection.activate();
			
			System.Console.Out.WriteLine("want");
			System.Console.Out.WriteLine("    B: =");
			System.Console.Out.WriteLine("    A: =");
			System.Console.Out.WriteLine("get");
			// Activating A while B is active expects both observers to report, B first and then A.
			lSelection.activate();			
			
			lSelection.startSelecting();							
			lSelection.stopSelecting();
			lSelection.startSelecting();
			
			lSelection.add("A");
			lSelection.add("B");
			System.String tempString;
            tempString = "C";
			lSelection.add(tempString);
			// C is added twice through the same string, yet the expected line lists it once. All
			// three additions are expected to be reported together only when stopSelecting runs.
			lSelection.add(tempString);
			
			System.Console.Out.WriteLine("want");
			System.Console.Out.WriteLine("    A: A B C =+A+B+C");
			System.Console.Out.WriteLine("get");
			lSelection.stopSelecting();
			
			System.Console.Out.WriteLine("want");
			System.Console.Out.WriteLine("    A: A B =-C");
			System.Console.Out.WriteLine("get");
			// The first toggle of C is expected to remove it and the second to add it back; each
			// toggle reports on its own.
			lSelection.toggle(tempString);
			
			System.Console.Out.WriteLine("want");
			System.Console.Out.WriteLine("    A: A B C =+C");
			System.Console.Out.WriteLine("get");
			lSelection.toggle(tempString);
			
			System.Console.Out.WriteLine("want");
			System.Console.Out.WriteLine("    A: =-A-B-C");
			System.Console.Out.WriteLine("get");
			lSelection.clear();			
			
			// Waits for Enter so the output stays visible before the program ends.
			pause("...");
		}

		/// <summary>Prints the prompt and waits for Enter.</summary>
		public static void pause(System.String prompt)
		{
			System.Console.Out.WriteLine(prompt);
			System.Console.In.ReadLine();
		}
	}
	public class TestSelectionObserver:SelectionObserver
	{
		private System.String label;
        public TestSelectionObserver(Selection selection, System.String label)
            : base(selection)
        {
			this.label = label;
		}
        /// <summary>
        /// With A and B selected and C just removed, this prints "    A: A B =-C"; an empty
        /// selection with nothing changed prints "    A: =".
        /// </summary>
        public override void  updateSelectionObserver(Selection selection, System.Object argument)
		{
			System.Console.Out.Write("    " + label + ":");
			{
                com.fenvovio.jgl.ForwardIterator rawForwardIterator;
                for (rawForwardIterator = selection.getSelectedElements().start(); !rawForwardIterator.atEnd(); rawForwardIterator.advance())
				{
                    System.Object element;
					element = rawForwardIterator.get();
					System.Console.Out.Write(" " + element);
				}
			}
			System.Console.Out.Write(" =");
			{
                com.fenvovio.jgl.ForwardIterator rawForwardIterator;
                for (rawForwardIterator = selection.getAddedElements().start(); !rawForwardIterator.atEnd(); rawForwardIterator.advance())
				{
                    System.Object element;
					element = rawForwardIterator.get();
					System.Console.Out.Write("+" + element);
				}
			}
			{
                com.fenvovio.jgl.ForwardIterator rawForwardIterator;
                for (rawForwardIterator = selection.getRemovedElements().start(); !rawForwardIterator.atEnd(); rawForwardIterator.advance())
				{
                    System.Object element;
					element = rawForwardIterator.get();
					System.Console.Out.Write("-" + element);
				}
			}
			System.Console.Out.WriteLine();
		}
	}
}
