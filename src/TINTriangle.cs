/*
 * Holds one triangle as three integer vertex values behind plain properties; nothing here checks
 * them against a vertex list or a header count.
 */
namespace LaserScanning
{
    public class TINTriangle
    {
        private int vertex1;
        private int vertex2;
        private int vertex3;

        public TINTriangle()
        {

        }

        public int Vertex1
        {
            get { return vertex1; }
            set { vertex1 = value; }
        }

        public int Vertex2
        {
            get { return vertex2; }
            set { vertex2 = value; }
        }

        public int Vertex3
        {
            get { return vertex3; }
            set { vertex3 = value; }
        }

    }
}
