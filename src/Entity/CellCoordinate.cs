/*
 * Row and column pair; the constructor sets both, and both stay settable.
 */
namespace TalneTor.Entity
{
    public class CellCoordinate
    {
        public int Row { get; set; }

        public int Column { get; set; }

        public CellCoordinate(int row, int column)
        {
            Row = row;
            Column = column;
        }
    }
}
