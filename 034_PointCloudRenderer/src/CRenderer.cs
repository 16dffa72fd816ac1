/*
 * Keeps one lazily created renderer in a static field: GetInstance hands it out, and
 * DestroyInstance disposes and clears it.
 */
using System;

namespace PointCloudRenderer
{
    /// <summary>
    /// 대용량 Pointcloud 데이터를 처리하기 위해 싱글톤으로 구현된다.
    /// </summary>
    public class CRenderer : IDisposable
    {
        /// <summary>
        /// Null until the first GetInstance call and again after DestroyInstance.
        /// </summary>
        private static CRenderer m_pRenderer = null;
        
        private CRenderer()
        {

        }

        public static CRenderer GetInstance()
        {
            if(m_pRenderer == null)
            {
                m_pRenderer = new CRenderer();
            }

            return m_pRenderer;
            
        }

        /// <summary>
        /// 싱글톤 인스턴스를 해제한다. 명시적으로 이 함수를 호출해줘야 한다.
        /// </summary>
        public static ushort DestroyInstance()
        {
            if(m_pRenderer != null)
            {
                (m_pRenderer as IDisposable).Dispose();
                // Clearing the field makes the next GetInstance build a new renderer instead of
                // returning the disposed one.
                m_pRenderer = null;    
            }

            // Returns 1 whether or not an instance existed.
            return 1;          
            
        }

        protected virtual void Dispose(bool bDisposing)
        {
            if(!bDisposing){
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }
    }
}
