/*
 * Turns an image address into an image source, substituting the fallback constant when the address
 * is null or empty.
 */
using QualaLin.Constants;
using System;
using Xamarin.Forms;

namespace QualaLin.Helpers
{
    public class ImageHelper
    {
        public static ImageSource GetImageSource(string imageURI) => ImageSource.FromUri(new Uri(string.IsNullOrEmpty(imageURI) ? AppConstants.NO_IMAGE : imageURI));
    }
}
