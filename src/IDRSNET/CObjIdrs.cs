/*
 * Abstract base that stores the engine instance it was built with and exposes it as Handle,
 * without disposing it.
 */
namespace IDRSNET {
    public abstract class CObjIdrs {
        public CObjIdrs(CIDRS argIdrs) {
            m_objIdrs = argIdrs;
        }

        private CIDRS m_objIdrs;

        public CIDRS Handle {
            get {
                return m_objIdrs;
            }
        }
    }
}
