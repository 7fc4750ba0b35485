// Stand-in for the script of Darnton.Blazor.DeviceInterop: navigator.geolocation's callbacks as a promise.
window.deviceGeolocation = {
    getCurrentPosition: () => new Promise(resolve => navigator.geolocation.getCurrentPosition(
        position => resolve({ position: { coords: { latitude: position.coords.latitude, longitude: position.coords.longitude } } }),
        error => resolve({ error: error.message })))
};
